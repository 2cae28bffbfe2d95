/*
 * Wraps the native media resources of a questionnaire for managed callers. Resource reads the
 * default resource's fields through Module1 calls on each access. Its TranslatedFiles collection
 * finds related entries by scanning the questionnaire's whole resource list, keeping those with
 * the default resource's Id that are neither translated nor deleted. Each match is handed out as a
 * new ResourceFile wrapper around the native pointer; its Data property copies bytes out on read
 * and into a freshly allocated buffer on write. Nothing caches the list, so counts and lookups
 * follow the native state at the time of each call.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace WelviTix
{
	public partial class ResourceFile : IResourceFile
	{
		unsafe CQuestionnaire* questionnaire;
		Boolean isLoaded;
		internal unsafe CMediaResource* resource;

		public unsafe ResourceFile(CQuestionnaire* questionnaire, CMediaResource* resource)
		{
			this.questionnaire = questionnaire;
			this.isLoaded = true;

			this.resource = resource;
		
		}


		#region IResourceFile Members

		public unsafe virtual String FilePath
		{
			get {
				return new String(Module1.StdString(Module1.getFilePath(this.resource)));
			}
		}

		public unsafe virtual ICollection<Byte> Data
		{
			get 
			{
				// Copies len bytes from the native buffer into a new vector on every read, so
				// edits to the returned collection do not reach the resource.
				Int32 len = Module1.getDataLength(resource);

				cliext.vector<Byte> data = new cliext.vector<Byte>(len);

				
				Byte _tmp;
				Byte* _buf = Module1.getData(resource);
				for( Int32 _i = 0; _i < len; _i++ )
				{
					_tmp = _buf[ _i ];
					data[ _i ] = _tmp;
				}
				
				return data;
			}

			set 
			{
				Int32 cnt = value.Count;

				// Allocates exactly Count bytes and fills them in the collection's enumeration
				// order before the buffer is handed over.
				Byte* pData = Module1.AllocData((UInt32)cnt);

				Int32 i = 0;
				foreach(Byte b in value)
				{
					pData[ i ] = b;
					i++;
				}

				// Data, length and file path are set together so the stored length matches the new
				// buffer; every write also replaces the file path with
				// Persistent_.GetResourcesPathString().
				Module1.setData(resource, pData);
				Module1.setDataLength(resource, cnt);
				Module1.setFilePath(resource, Persistent_.GetResourcesPathString());

			}
		}
		#endregion
	}

	internal partial class Resource : IResource
	{
		unsafe CQuestionnaire* questionnaire;
		unsafe CMediaResource* defaultResource;
		IContext context;
		ResourceFileCollection translatedFiles;
		Boolean isLoaded;
		
		#region IResource Members

		public unsafe Resource(IContext context, CQuestionnaire* questionnaire, CMediaResource* defaultResource)
		{
			this.questionnaire = questionnaire;
			this.defaultResource = defaultResource;
			this.context = context;
			// The file collection gets the same questionnaire and default resource pointers, so
			// both objects read the same native entries.
			this.translatedFiles = new ResourceFileCollection(context, questionnaire, defaultResource);
			this.isLoaded = true;
		}

		public unsafe virtual int Id
		{
			get { return Module1.getId(this.defaultResource); }
		}

		public unsafe virtual int CreatedBy
		{
			get { return Module1.getCreatedBy(this.defaultResource); }
		}

		public unsafe virtual int UpdatedBy
		{
			get { return Module1.getUpdatedBy(this.defaultResource); }
		}

		public unsafe virtual int DeletedBy
		{
			get { return Module1.getDeletedBy(this.defaultResource); }
		}

		public unsafe virtual IError LastError
		{
			// Always null, and Reload always returns false; no error state is kept and no reload
			// is done here.
			get { return null; }
		}

		[return : MarshalAs(UnmanagedType.U1)]
		public unsafe virtual Boolean IsLoaded()
		{
			return this.isLoaded;
		}

		[return : MarshalAs(UnmanagedType.U1)]
		public unsafe virtual Boolean IsDeleted()
		{
			return Module1.isDeleted(defaultResource);
		}

		[return : MarshalAs(UnmanagedType.U1)]
		public unsafe virtual Boolean Reload()
		{
			return false;
		}

		public unsafe virtual String Name
		{
			get { return new String(Module1.StdString(Module1.getName(this.defaultResource))); }
		}

		public unsafe virtual ResourceType Type
		{
			get { return (ResourceType)Module1.getType(this.defaultResource); }
			// Stored natively as Int16, so the enum value is narrowed on write and widened back on
			// read.
			set { Module1.setType(this.defaultResource, (Int16)value); }
		}

		public unsafe virtual IResourceFileCollection TranslatedFiles
		{
			get { return this.translatedFiles; }
		}

		#endregion


	
		public partial class ResourceFileCollection : IResourceFileCollection
		{
			unsafe CQuestionnaire* questionnaire;
			unsafe CMediaResource* defaultResource;
			IContext context;
		
			public unsafe ResourceFileCollection(IContext context, CQuestionnaire* questionnaire, CMediaResource* defaultResource)
			{
				this.questionnaire = questionnaire;
				this.defaultResource = defaultResource;
				this.context = context;
			}



			#region IResourceFileCollection Members

			/// <summary>
			/// Counts untranslated, not deleted resources with the same Id; every call rescans the
			/// whole questionnaire list.
			/// </summary>
			public unsafe virtual int Count
			{
				get 
				{
					Int32 count = 0;
                                   
					int resourceCount = Module1.getCount(questionnaire);
					
					int id = Module1.getId(defaultResource);

					int i = 0;
					for(; i < resourceCount; i++)
					{
						CMediaResource* r = Module1.getResource(questionnaire, i);

						// Example: with a default resource of Id 7 and entries of Id 7 (live), Id
						// 7 (deleted) and Id 9, the count is 1.
						if (Module1.isTranslated(r) || Module1.isDeleted(r) || Module1.getId(r) != id)
							continue;

						count++; 
					}
					return count;
				}
			}

			public unsafe virtual IResourceFile this[int languageId]
			{
				get 
				{ 
					// Returns a new wrapper for the first entry that also has the requested
					// language, or null when none matches; two reads give two separate wrappers
					// over the same pointer.
					int resourceCount = Module1.getCount(questionnaire);
					int id = Module1.getId(defaultResource);
				
					int i = 0;
					for(; i < resourceCount; i++)
					{
						CMediaResource* r = Module1.getResource(questionnaire, i);
						if (Module1.isTranslated(r) || Module1.isDeleted(r) || Module1.getId(r) != id || Module1.getLanguageId(r) != languageId)
							continue;
						return new ResourceFile(questionnaire, r);
					}
					return null;
				}
			}


			[return : MarshalAs(UnmanagedType.U1)]
			public unsafe virtual Boolean Remove(int languageId)
			{

				int resourceCount = Module1.getCount(questionnaire);

				int id = Module1.getId(defaultResource);
				CMediaResource* r;

				int i = 0;
				for(; i < resourceCount; i++)
				{
					r = Module1.getResource(questionnaire, i);
					// This filter does not skip deleted entries, unlike Count and the indexer, so
					// an entry already flagged still matches and true is returned again; only the
					// first match is flagged.
					if (Module1.isTranslated(r) || Module1.getId(r) != id || Module1.getLanguageId(r) != languageId )
						continue;
					// this one must be flagged as deleted 
					Module1.setDeleted(r, true);

					// have to bail out nonetheless, removing from questionnaire is expensive and will be done on server
					return true;
				}
				return false;
			}

			public unsafe System.Collections.Generic.IEnumerator<IResourceFile> GetEnumerator()
			{
				return new ResourceFileCollection.ResourceFileIterator(context, questionnaire, defaultResource);
			}

			#endregion

			#region IEnumerable Members

			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return this.GetEnumerator();
			}

			#endregion

			#region IEnumerable<IResourceFile> Members

			public class ResourceFileIterator : IResourceFileIterator
			{
				unsafe CQuestionnaire* questionnaire;
				unsafe CMediaResource* defaultResource;
				IContext context;
				
				/// <summary>
				/// At -1 the iterator sits before the first entry; MoveNext increments before
				/// reading.
				/// </summary>
				int index;

				public unsafe ResourceFileIterator(IContext context, CQuestionnaire* questionnaire, CMediaResource* defaultResource)
				{
					this.questionnaire = questionnaire;
					this.defaultResource = defaultResource;
					this.context = context; //need to keep context alive
					this.index = -1;
				}

				#region IResourceFileIterator Members

				public unsafe virtual IResourceFile Current
				{
					// Builds a new wrapper on each read, so repeated reads of Current give
					// distinct objects for the same entry.
					get { return new ResourceFile(questionnaire, Module1.getResource(questionnaire, index)); }
				}
				#endregion

				#region IEnumerator Members

				Object System.Collections.IEnumerator.Current
				{
					get {	return this.Current;	}
				}

				/// <summary>
				/// The filter here skips deleted and translated entries and other Ids, as Count and
				/// the indexer do. Current must only be read after MoveNext returned true, or the
				/// index is out of range.
				/// </summary>
				[return : MarshalAs(UnmanagedType.U1)]
				public unsafe virtual Boolean MoveNext()
				{
					// Count and Id are re-read on every call, so entries added or removed between
					// calls change where the iteration goes.
					int count = Module1.getCount(questionnaire);

					Int32 id = Module1.getId(defaultResource);

					CMediaResource* resource = default(CMediaResource*);

					// The loop test checks index < count before the filter, so a resource fetched
					// on an earlier pass is never tested once the end is passed. Example: for
					// entries deleted, matching and other-Id, the first call stops at index 1 and
					// returns true; the second call skips index 2, reaches 3 and returns false.
					do
					{
						int i = ++index;
						if (i < count)
							resource = Module1.getResource(questionnaire, i);
					} while (index < count 
						&& 
						( Module1.isDeleted(resource) || Module1.isTranslated(resource) || Module1.getId(resource) != id));

					return index < count;
				}

				public unsafe virtual void Reset()
				{
					index = -1;
				}

				#endregion


				#region IDisposable Members

				/// <summary>
				/// No resources are held, so disposing does nothing beyond suppressing
				/// finalization.
				/// </summary>
				public void Dispose()
				{
					Dispose(true);
					GC.SuppressFinalize(this);
				}

				#endregion
			
				protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
				{
				}
			}
			#endregion
			
		}
	}
}
