/*
 * Maps a realm between its schema form, RealmType, and a view object that holds a Kdc string, a
 * Name string and a Domain string array. PopulateFromSchemaObject copies all three after the base
 * class has its turn, then calls AfterUpdateFromServer. GetSchemaObject builds a new RealmType
 * from them plus AnyAttr and the VCloudExtension entries.
 */
using System;
using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
    public class Realm : VCloudExtensible
    {

        #region Fields

        private string _kdc;
        private string _name;
        private string[] _domain;
        #endregion Fields

        #region Constructors

        internal Realm(RealmType schemaObject, CloudClient client)
            : base(schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }
        
        public Realm()
            : base()
        {
        }
        #endregion Constructors

        #region Methods

        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);

            var bound_object = (RealmType)schemaObjectData;


            _kdc = bound_object.kdc;
            _name = bound_object.name;
            // The array is shared by reference, not copied, so changes to its elements show
            // through both the schema object and this view.
            _domain = bound_object.Domain;
            AfterUpdateFromServer();
        }

        #endregion Methods
        
        #region Properties

        public string Kdc { get { return _kdc; } set { _kdc = value; } }
        public string Name { get { return _name; } set { _name = value; } }
        public string[] Domain { get { return _domain; } set { _domain = value; } }
        #endregion Properties
        internal override object GetSchemaObject()
        {
            RealmType schemaObject = new RealmType();
            int index;


            schemaObject.name = ((System.String)Name);


            schemaObject.kdc = ((System.String)Kdc);


            schemaObject.AnyAttr = ((System.Xml.XmlAttribute[])AnyAttr);

            // Extensions are converted one by one into a new array, unlike Domain below, which is
            // passed on as the same array instance.
            if (this.VCloudExtension != null)
            {
                schemaObject.VCloudExtension = new VCloudExtensionType[this.VCloudExtension.Length];
                for (index = 0; index < this.VCloudExtension.Length; index++)
                {
                    schemaObject.VCloudExtension[index] = (VCloudExtensionType)this.VCloudExtension[index].GetSchemaObject();
                }
            }
            schemaObject.Domain = ((System.String[])Domain);

            return schemaObject;
        }
    }
}
