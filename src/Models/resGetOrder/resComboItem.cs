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
   public partial class resComboItem
   {

      private int quantityField;

      private comboComponent[] componentField;

      private voidItem voidItemField;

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
      [System.Xml.Serialization.XmlElementAttribute("Component")]
      public comboComponent[] Component
      {
         get
         {
            return this.componentField;
         }
         set
         {
            this.componentField = value;
         }
      }

      /// <remarks/>
      [System.Xml.Serialization.XmlElementAttribute("Void")]
      public voidItem VoidItem
      {
         get
         {
            return this.voidItemField;
         }
         set
         {
            this.voidItemField = value;
         }
      }
   }

   #endregion
}
