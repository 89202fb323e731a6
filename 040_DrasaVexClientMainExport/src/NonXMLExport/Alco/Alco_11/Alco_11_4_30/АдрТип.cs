using System;
using System.Xml.Serialization;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_11.Alco_11_4_30 {
   [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
   [System.SerializableAttribute()]
   [System.Diagnostics.DebuggerStepThroughAttribute()]
   [System.ComponentModel.DesignerCategoryAttribute("code")]
   public class АдрТип {
      private string кодСтраныField;
      private string индексField;
      private string кодРегионField;
      private string районField;
      private string городField;
      private string населПунктField;
      private string улицаField;
      private string домField;
      private string корпусField;
      private string литераField;
      private string квартField;

      public string КодСтраны {
         get {
            return this.кодСтраныField;
         }
         set {
            this.кодСтраныField = value;
         }
      }

      public string Индекс {
         get {
            return this.индексField;
         }
         set {
            this.индексField = value;
         }
      }

      public string КодРегион {
         get {
            return this.кодРегионField;
         }
         set {
            this.кодРегионField = value;
         }
      }

      public string Район {
         get {
            return this.районField;
         }
         set {
            this.районField = value;
         }
      }

      public string Город {
         get {
            return this.городField;
         }
         set {
            this.городField = value;
         }
      }

      public string НаселПункт {
         get {
            return this.населПунктField;
         }
         set {
            this.населПунктField = value;
         }
      }

      public string Улица {
         get {
            return this.улицаField;
         }
         set {
            this.улицаField = value;
         }
      }

      public string Дом {
         get {
            return this.домField;
         }
         set {
            this.домField = value;
         }
      }

      public string Корпус {
         get {
            return this.корпусField;
         }
         set {
            this.корпусField = value;
         }
      }

      public string Литера {
         get {
            return this.литераField;
         }
         set {
            this.литераField = value;
         }
      }

      public string Кварт {
         get {
            return this.квартField;
         }
         set {
            this.квартField = value;
         }
      }
   }
}
