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
   public partial class resDishItem
   {

      private string idField;

      private string nameField;

      private string priceField;

      private int stateField;

      private int amountField;

      private int quantityField;

      private int srcQuantityField;

      private object[] itemsField;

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

      /// <remarks/>
      [System.Xml.Serialization.XmlAttributeAttribute()]
      public int amount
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
      public int quantity
      {
         get
         {
            return this.quantityField;
         }
         set
         {
            this.quantityField = value;
         }
      }

      /// <remarks/>
      [System.Xml.Serialization.XmlAttributeAttribute()]
      public int srcQuantity
      {
         get
         {
            return this.srcQuantityField;
         }
         set
         {
            this.srcQuantityField = value;
         }
      }

      /// <remarks/>
      [System.Xml.Serialization.XmlElementAttribute("Void", typeof(voidItem))]
      public object[] Items
      {
         get
         {
            return this.itemsField;
         }
         set
         {
            this.itemsField = value;
         }
      }
   }

   #endregion
}
