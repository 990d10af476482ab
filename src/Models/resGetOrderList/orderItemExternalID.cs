using System;
using System.Xml.Serialization;

namespace Mi.RK7.Models.resGetOrderList
{

   #region Schema Objects
   /// <remarks/>
   [System.SerializableAttribute()]
   [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
   [System.ComponentModel.DesignerCategoryAttribute("code")]
   [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
   [System.Diagnostics.DebuggerStepThroughAttribute()]
   public partial class orderItemExternalID
   {

      private string extSourceField;

      private string extIDField;

      /// <remarks/>
      [System.Xml.Serialization.XmlAttributeAttribute(DataType="positiveInteger")]
      public string ExtSource
      {
         get
         {
            return this.extSourceField;
         }
         set
         {
            this.extSourceField = value;
         }
      }

      /// <remarks/>
      [System.Xml.Serialization.XmlAttributeAttribute(DataType="normalizedString")]
      public string ExtID
      {
         get
         {
            return this.extIDField;
         }
         set
         {
            this.extIDField = value;
         }
      }
   }

   #endregion
}
