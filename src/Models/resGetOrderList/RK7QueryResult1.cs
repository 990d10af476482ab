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
   [System.Xml.Serialization.XmlRootAttribute("RK7QueryResult", Namespace="", IsNullable=false)]
   [System.Diagnostics.DebuggerStepThroughAttribute()]
   public partial class RK7QueryResult1
   {

      private string lastversionField;

      private RK7QueryResultVisit[] visitField;

      /// <remarks/>
      [System.Xml.Serialization.XmlAttributeAttribute()]
      public string lastversion
      {
         get
         {
            return this.lastversionField;
         }
         set
         {
            this.lastversionField = value;
         }
      }

      /// <remarks/>
      [System.Xml.Serialization.XmlElementAttribute("Visit")]
      public RK7QueryResultVisit[] Visit
      {
         get
         {
            return this.visitField;
         }
         set
         {
            this.visitField = value;
         }
      }
   }

   #endregion
}
