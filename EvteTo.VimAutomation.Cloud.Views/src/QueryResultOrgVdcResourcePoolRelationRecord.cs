/*
 * Holds one QueryResultOrgVdcResourcePoolRelationRecordType, which has three string values: vdc,
 * vc and resourcePoolMoref. The internal constructor populates the record through
 * PopulateFromSchemaObject, which runs the base population, copies the three strings and then
 * calls AfterUpdateFromServer. GetSchemaObject builds a new schema object from them plus the
 * inherited Id, Type, Href, AnyAttr, Link and Metadata.
 */
using System;
using System.Xml.Serialization;
using EvteTo.VimAutomation.Cloud.Schema;

namespace EvteTo.VimAutomation.Cloud.Views
{
    #pragma warning disable 108, 114
    public class QueryResultOrgVdcResourcePoolRelationRecord : QueryResultRecord
    {
        private System.String _vdcField;
        private System.String _vcField;
        private System.String _resourcePoolMorefField;

        internal QueryResultOrgVdcResourcePoolRelationRecord(QueryResultOrgVdcResourcePoolRelationRecordType schemaObject, CloudClient client) : base(schemaObject, client)
        {
            PopulateFromSchemaObject(schemaObject, client);
        }

        /// <summary>
        /// With only strings and no Specified flags, each populate overwrites all three fields,
        /// nulls included; the cast throws for any other schema type.
        /// </summary>
        internal override void PopulateFromSchemaObject(object schemaObjectData, CloudClient client)
        {
            base.PopulateFromSchemaObject(schemaObjectData, client);

            QueryResultOrgVdcResourcePoolRelationRecordType so = (QueryResultOrgVdcResourcePoolRelationRecordType)schemaObjectData;

            _vdcField = so.vdc;

            _vcField = so.vc;

            _resourcePoolMorefField = so.resourcePoolMoref;

            AfterUpdateFromServer();
        }

        public QueryResultOrgVdcResourcePoolRelationRecord()
        {
        }

        public System.String Vdc {
            get { return _vdcField; }
            set { _vdcField = value; }
        }

        public System.String Vc {
            get { return _vcField; }
            set { _vcField = value; }
        }

        public System.String ResourcePoolMoref {
            get { return _resourcePoolMorefField; }
            set { _resourcePoolMorefField = value; }
        }

        /// <summary>
        /// Returns a fresh schema object on each call. Links are converted element by element, so
        /// every element must be non-null, and a null Link or Metadata is left unassigned.
        /// </summary>
        internal override object GetSchemaObject()
        {
            QueryResultOrgVdcResourcePoolRelationRecordType so = new QueryResultOrgVdcResourcePoolRelationRecordType();

            so.id = this.Id;
            so.vdc = this.Vdc;
            so.resourcePoolMoref = this.ResourcePoolMoref;
            so.vc = this.Vc;
            so.type = this.Type;
            so.href = this.Href;
            so.AnyAttr = this.AnyAttr;
            if(this.Link != null)
            {
                so.Link = new LinkType[this.Link.Length];
                for(int i = 0; i < this.Link.Length; i++)
                {
                    so.Link[i] = (LinkType)this.Link[i].GetSchemaObject();
                }
            }
            if(this.Metadata != null)
            {
                so.Metadata = (MetadataType)this.Metadata.GetSchemaObject();
            }

            return so;
        }
    }
    #pragma warning restore 108, 114
}
