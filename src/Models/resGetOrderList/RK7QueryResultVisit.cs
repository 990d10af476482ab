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
   public partial class RK7QueryResultVisit
   {

      private orderItem[] ordersField;

      /// <remarks/>
      [System.Xml.Serialization.XmlArrayItemAttribute("Order", IsNullable=false)]
      public orderItem[] Orders
      {
         get
         {
            return this.ordersField;
         }
         set
         {
            this.ordersField = value;
         }
      }
   }

   #endregion
}
