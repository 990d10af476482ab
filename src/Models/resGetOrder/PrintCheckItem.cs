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
   public partial class PrintCheckItem
   {

      private string amountField;

      private bool deletedField;

      private System.DateTime deleteTimeField;

      /// <remarks/>
      [System.Xml.Serialization.XmlAttributeAttribute()]
      public string amount
      {
         get
         {
            return this.amountField;
         }
         set
         {
            this.amountField = value;
         }
      }

      /// <remarks/>
      [System.Xml.Serialization.XmlAttributeAttribute()]
      public bool deleted
      {
         get
         {
            return this.deletedField;
         }
         set
         {
            this.deletedField = value;
         }
      }

      /// <remarks/>
      [System.Xml.Serialization.XmlAttributeAttribute()]
      public System.DateTime deleteTime
      {
         get
         {
            return this.deleteTimeField;
         }
         set
         {
            this.deleteTimeField = value;
         }
      }
   }

   #endregion
}
