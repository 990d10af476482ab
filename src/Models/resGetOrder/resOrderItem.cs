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
   public partial class resOrderItem
   {

      private string orderNameField;

      private bool deletedField;

      private resRefItem waiterField;

      private resRefItem orderTypeField;

      private resGuestsItem guestsField;

      private resSessionItem[] sessionField;

      /// <remarks/>
      [System.Xml.Serialization.XmlAttributeAttribute()]
      public string orderName
      {
         get
         {
            return this.orderNameField;
         }
         set
         {
            this.orderNameField = value;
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
      public resRefItem Waiter
      {
         get
         {
            return this.waiterField;
         }
         set
         {
            this.waiterField = value;
         }
      }

      /// <remarks/>
      public resRefItem OrderType
      {
         get
         {
            return this.orderTypeField;
         }
         set
         {
            this.orderTypeField = value;
         }
      }

      /// <remarks/>
      public resGuestsItem Guests
      {
         get
         {
            return this.guestsField;
         }
         set
         {
            this.guestsField = value;
         }
      }

      /// <remarks/>
      [System.Xml.Serialization.XmlElementAttribute("Session")]
      public resSessionItem[] Session
      {
         get
         {
            return this.sessionField;
         }
         set
         {
            this.sessionField = value;
         }
      }
   }

   #endregion
}
