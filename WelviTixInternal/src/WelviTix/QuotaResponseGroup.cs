using System;
using System.Runtime.InteropServices;

namespace WelviTix
{
	/// <summary>
	/// Managed wrapper over a native response group. Child responses live in a transient managed
	/// collection that stays null until UpdateResponseSet is called.
	/// </summary>
	internal partial class QuotaResponseGroup : QuotaResponse, IQuotaResponseGroup
	{
		// These members are exposed via RawPointer
		unsafe CQuotaResponseGroup* _pQuotaResponseGroup;

		// Transient members, not persisted in any way
		QuotaResponseCollection _QuotaResponses;

		private unsafe void ReleaseManaged()
		{
			_pQuotaResponseGroup = null;
		}

		private unsafe void ReleaseUnmanaged()
		{
			_pQuotaResponseGroup = null;
		}

		internal unsafe CQuotaResponseGroup* RawPointer
		{
			get { if(_pQuotaResponseGroup == null){ throw new NullReferenceException(); } return _pQuotaResponseGroup; }
		}

		public unsafe virtual System.String Name
		{
			get { if(_pQuotaResponseGroup == null){ throw new NullReferenceException(); } return new System.String(Module1.StdString(Module1.getName(_pQuotaResponseGroup))); }
		}

		/// <summary>
		/// Property we want to handle as read-only and access via a transient variable
		/// </summary>
		public virtual IQuotaResponseCollection Responses
		{
			get { return _QuotaResponses; }
		}

		/// <summary>
		/// Searches this node for the provided node token
		/// </summary>
		/// <param name="token">The QuotaNode to search for </param>
		/// <param name="bRecursive">If true, will search into child QuotaResponseGroups </param>
		/// <returns> The QuotaNode that matches </returns>
		public override IQuotaNode FindNode(Int32 token, [MarshalAs(UnmanagedType.U1)] bool bRecursive)
		{
			if (this.Token == token)
				return this; // We found it

			// Checked after comparing this node's own token, so a group whose token is minus one
			// still matches itself, but no child search is done for that value.
			if (token == -1)
				return null; // covering for a special undefined token value here!

			// Recursively search our collection
			QuotaResponseCollection responses = this._QuotaResponses;
			if (responses == null)
				return null;
				
			// All direct children are checked first, giving breadth-first preference to a shallow
			// match before any recursion into subgroups.
			foreach(IQuotaResponse response in responses)
			{
				if (response.Token == token)
					return response; // We found it
			}
			
			if (bRecursive)
			{
				foreach(IQuotaResponse response in this._QuotaResponses)
				{
					// Only groups are searched into; numeric responses have no children.
					IQuotaResponseGroup group = response as IQuotaResponseGroup;
					if (group != null)
					{
						IQuotaNode node = group.FindNode(token, bRecursive);
						if (node != null)
							return node; // We found it
					}
				}
			}
			
			// Still haven't found it, return null.
			return null;
		}
		/// Specialized to update internal variable _QuotaResponses
		internal unsafe void UpdateResponseSet(Int32 nToken, CQuotaResponseSet* pResponseSet)
		{
			this._QuotaResponses = new QuotaResponseCollection(_Quota, nToken, pResponseSet);
		}


		/// <summary>
		/// Specialized AddQuotaResponseGroup. Forwards to _QuotaResponses.
		/// </summary>
		/// <param name="item">The QuotaResponseGroup to add </param>
        [return: MarshalAs(UnmanagedType.U1)]
		internal Boolean AddResponseGroup(IQuotaResponseGroup item)
		{
			_QuotaResponses.AddResponseGroup((QuotaResponseGroup)item);
			return true;
		}

		/// <summary>
		/// Specialized AddQuotaResponseNumeric. Forwards to _QuotaResponses.
		/// </summary>
		/// <param name="item">The QuotaResponseNumeric to add </param>
        [return: MarshalAs(UnmanagedType.U1)]
		internal Boolean AddResponseNumeric(IQuotaResponseNumeric item)
		{
			_QuotaResponses.AddResponseNumeric((QuotaResponseNumeric)item);
			return true;
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					ReleaseManaged();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					ReleaseUnmanaged();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	};
}
