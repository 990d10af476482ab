using System;
using System.Xml.Serialization;

namespace Mi.RK7.Models.resGetOrder
{

   #region Schema Objects
   /// <remarks/>
   [System.SerializableAttribute()]
   [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
   [System.ComponentModel.DesignerCategoryAttribute("code")]
   [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
   [System.Diagnostics.DebuggerStepThroughAttribute()]
   public partial class comboComponent
   {

      private string idField;

      private string nameField;

      private string priceField;

      private string countField;

      private string paidAmountField;

      private int stateField;

      /// <remarks/>
      [System.Xml.Serialization.XmlAttributeAttribute()]
      public string id
      {
         get
         {
            return this.idField;
         }
         set
         {
            this.idField = value;
         }
      }

      /// <remarks/>
      [System.Xml.Serialization.XmlAttributeAttribute()]
      public string name
      {
         get
         {
            return this.nameField;
         }
         set
         {
            this.nameField = value;
         }
      }

      /// <remarks/>
      [System.Xml.Serialization.XmlAttributeAttribute()]
      public string price
      {
         get
         {
            return this.priceField;
         }
         set
         {
            this.priceField = value;
         }
      }

      /// <remarks/>
      [System.Xml.Serialization.XmlAttributeAttribute()]
      public string count
      {
         get
         {
            return this.countField;
         }
         set
         {
            this.countField = value;
         }
      }

      /// <remarks/>
      [System.Xml.Serialization.XmlAttributeAttribute()]
      public string paidAmount
      {
         get
         {
            return this.paidAmountField;
         }
         set
         {
            this.paidAmountField = value;
         }
      }

      /// <remarks/>
      [System.Xml.Serialization.XmlAttributeAttribute()]
      public int state
      {
         get
         {
            return this.stateField;
         }
         set
         {
            this.stateField = value;
         }
      }
   }

   #endregion
}
