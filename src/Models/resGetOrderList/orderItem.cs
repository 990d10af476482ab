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
   public partial class orderItem
   {

      private string guidField;

      private string orderSumField;

      private bool finishedField;

      private System.DateTime finishTimeField;

      private orderItemExternalID externalIDField;

      /// <remarks/>
      [System.Xml.Serialization.XmlAttributeAttribute()]
      public string guid
      {
         get
         {
            return this.guidField;
         }
         set
         {
            this.guidField = value;
         }
      }

      /// <remarks/>
      [System.Xml.Serialization.XmlAttributeAttribute()]
      public string OrderSum
      {
         get
         {
            return this.orderSumField;
         }
         set
         {
            this.orderSumField = value;
         }
      }

      /// <remarks/>
      [System.Xml.Serialization.XmlAttributeAttribute()]
      public bool Finished
      {
         get
         {
            return this.finishedField;
         }
         set
         {
            this.finishedField = value;
         }
      }

      /// <remarks/>
      [System.Xml.Serialization.XmlAttributeAttribute()]
      public System.DateTime FinishTime
      {
         get
         {
            return this.finishTimeField;
         }
         set
         {
            this.finishTimeField = value;
         }
      }

      /// <remarks/>
      public orderItemExternalID ExternalID
      {
         get
         {
            return this.externalIDField;
         }
         set
         {
            this.externalIDField = value;
         }
      }
   }

   #endregion
}
