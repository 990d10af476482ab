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
   [System.Xml.Serialization.XmlRootAttribute("RK7QueryResult", Namespace="", IsNullable=false)]
   [System.Diagnostics.DebuggerStepThroughAttribute()]
   public partial class RK7QueryResult1
   {

      private resOrderItem orderField;

      /// <remarks/>
      public resOrderItem Order
      {
         get
         {
            return this.orderField;
         }
         set
         {
            this.orderField = value;
         }
      }
   }

   #endregion
}
