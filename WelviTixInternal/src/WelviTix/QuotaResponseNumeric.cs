using System;
using System.Runtime.InteropServices;

namespace WelviTix
{
	/// <summary>
	/// Managed wrapper over a native numeric quota response; every member throws
	/// NullReferenceException once the native pointer has been cleared by Dispose.
	/// </summary>
	internal class QuotaResponseNumeric : QuotaResponse, IQuotaResponseNumeric
	{
		unsafe CQuotaResponseNumeric* _pQuotaResponseNumeric;

		public unsafe QuotaResponseNumeric(Quota quota, CQuotaResponseNumeric* pNumeric) : base(quota, (CQuotaResponse*)pNumeric)
		{
			_pQuotaResponseNumeric = pNumeric;
		}

		/// <summary>
		/// Both release paths only drop the pointer and never free the native object, so the native
		/// tree keeps its ownership.
		/// </summary>
		private unsafe void ReleaseManaged()
		{
			_pQuotaResponseNumeric = null;
		}

		private unsafe void ReleaseUnmanaged()
		{
			_pQuotaResponseNumeric = null;
		}

		internal unsafe CQuotaResponseNumeric* RawPointer
		{
			get { if(_pQuotaResponseNumeric == null){ throw new NullReferenceException(); }
			return _pQuotaResponseNumeric; }
		}

		/// <summary>
		/// Defines the minimum valid value for value in this node.
		/// Calls SetModified to mark this node as modified
		/// </summary>
		public unsafe virtual double RangeMin
		{
			get { if(_pQuotaResponseNumeric == null){ throw new NullReferenceException(); } return Module1.getRangeMin(_pQuotaResponseNumeric); }
			// The setter marks the node modified after writing, so range edits are picked up;
			// setting the same value still marks it.
			set { if(_pQuotaResponseNumeric == null){ throw new NullReferenceException(); } Module1.setRangeMin(_pQuotaResponseNumeric, value); SetModified(); }
		}

		/// <summary>
		/// Defines the maximum valid value for value in this node.
		/// Calls SetModified to mark this node as modified
		/// </summary>
		public unsafe virtual double RangeMax
		{
			get { if(_pQuotaResponseNumeric == null){ throw new NullReferenceException(); } return Module1.getRangeMax(_pQuotaResponseNumeric); }
			set { if(_pQuotaResponseNumeric == null){ throw new NullReferenceException(); } Module1.setRangeMax(_pQuotaResponseNumeric, value); SetModified(); }
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// base.Dispose runs in finally, so base cleanup still happens when the release step
			// throws.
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
