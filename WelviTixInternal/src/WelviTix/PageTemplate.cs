using System;
using System.Collections.Generic;

namespace WelviTix
{
	/// <summary> Page Template (a DOM element) </summary>
	/// <remarks>
	/// This class correspond to CMediaResource of type TextTemplate or PageTemplate.
	/// CMediaResource is a wrapper to CSyvonixMediaResource that is actually stored within the Quester
	/// as a resource of type TextTemplate (==PageTemplate) or JsonConfigType (==PageOptions).  
	/// A CConfigTemplate file is used for the page configuration storage which is the 'Config' propoerty.
	/// </remarks>
	public partial class PageTemplate : IPageTemplate {
		unsafe internal CMediaResource* resource;
		IContext context;
		bool isLoaded;
		IError lastError;

		unsafe public PageTemplate(IContext ctx, CMediaResource* res) {
			this.resource = res;
			this.context = ctx;
			this.isLoaded = true;
			this.lastError = null;
		}

		/// <summary> Page Template Id </summary>
		public virtual unsafe int Id {
			get {
				int id = this.resource->Id;
				// A resource whose Id is -1 is identified by its MediaId instead.
				return (id == -1)? this.resource->MediaId: id;
			}
		}

		/// <summary> Return the Id of the user how created the record </summary>
		public virtual unsafe int CreatedBy
		{
			get
			{
				return this.resource->CreatedBy;
			}
		}
		/// <summary> Return the Id of the user how last edited the record </summary>

		public virtual unsafe int UpdatedBy
		{
			get
			{
				return this.resource->UpdatedBy;
			}
		}
		/// <summary> Return the Id of the user how deleted the record </summary>
		public virtual unsafe int DeletedBy
		{
			get
			{
				return this.resource->DeletedBy;
			}
		}
		/// <summary> Return the last error from the last call to a method of the current object </summary>
		public virtual IError LastError { get { return lastError; } }
		/// <summary> Test whether the record is loaded </summary>
		public virtual bool IsLoaded() { return isLoaded; }
		/// <summary> Test whether the record is marked as deleted </summary>
		public virtual unsafe bool IsDeleted() { return this.resource->IsDeleted; }

		/// <summary> template's name </summary>
		public virtual unsafe String Name { get { return new String(resource->Name->Text); } }
		/// <summary> Configuration of the template as a JSON string </summary>
		public virtual unsafe String Config { get { return new String(resource->Config->Text); } }
		/// <summary> Binary data (i.e. CSS, JS or HTML text) </summary>
		public virtual unsafe System.Collections.Generic.ICollection<Byte> Data {
            get {
				// Returns a copy of the native bytes, so changes to the returned collection do not
				// reach the resource until they are assigned back through the setter.
				int len = this.resource->DataLength;
				CLocList data = new CLocList(len);
				byte* dataPtr = this.resource->DataArray;
				for (int i=0; i<len; i++)
					data[i] = dataPtr[i];
                return data;
			}
			set {
				int len = value.Count;
				// A new native buffer is filled from the collection and then attached to the
				// resource. The length is taken from Count before enumerating, so the collection
				// must yield exactly Count items.
				byte* dataPtr = (byte*)Windows.Ptr.AllocInternal(len);
				int idx = 0;
                using (IEnumerator<Byte> it = value.GetEnumerator())
                {
                    while(it.MoveNext())
                    {
                        Byte item = it.Current;
						dataPtr[idx++] = item;
					}
				}
				// The buffer pointer and the length are assigned together so that the resource's
				// data and its length agree.
				this.resource->DataArray = dataPtr;
				this.resource->DataLength = len;
			}
		}

	}
}
