using System;

namespace WelviTix
{
	/// <summary> Media associated to a DOM element </summary>
	/// <remarks>
	/// This class correspond to CMediaDOMElement.
	/// </remarks>
	internal partial class MediaElement : IMediaElement
	{
		unsafe private CQuestionnaire* questionnaire;
		unsafe private CMediaDOMElement* mediaDomElement;
		private IContext context;
		private bool isLoaded;
		
		unsafe public MediaElement(IContext context, CQuestionnaire* questionnaire, CMediaDOMElement* elem) {
			this.questionnaire = questionnaire;
			this.mediaDomElement = elem;
			this.context = context;
			this.isLoaded = true;
		}

		/// <summary> MediaElement Id </summary>
		public virtual unsafe int Id {
			get {
				return mediaDomElement->Id;
			}
		}
		/// <summary> Return the last error from the last call to a method of the current object </summary>
		public virtual unsafe String LastError { get { return new String(questionnaire->Error->Text); } }
		/// <summary> Test whether the record is loaded </summary>
		public virtual bool IsLoaded() { return isLoaded; }
		/// <summary> Reload the content of the record with data from the server </summary>
		public virtual bool ReLoad() { return false; }

		/// <summary> Parent DOM element Id </summary>
		public virtual unsafe int ElementId {
			get { 
				// A media element that is not attached to an element reports -1.
				CDOMElement* domEl = mediaDomElement->Element;
				return (domEl == null)? -1: domEl->Id;
			}
		}
		/// <summary> Media Id </summary>
		public virtual unsafe int MediaId { get { return mediaDomElement->MediaId; } }
		/// <summary> Margin at left </summary>
		public virtual unsafe int MarginLeft { 
			get { return mediaDomElement->MarginLeft; } 
			set { mediaDomElement->MarginLeft = value; } 
		}
		/// <summary> Margin at right </summary>
		public virtual unsafe int MarginRight { 
			get { return mediaDomElement->MarginRight; } 
			set { mediaDomElement->MarginRight = value; } 
		}
		/// <summary> Margin at top </summary>
		public virtual unsafe int MarginTop {
			get { return mediaDomElement->MarginTop; } 
			set { mediaDomElement->MarginTop = value; } 
		}
		/// <summary> Margin at bottom </summary>
		public virtual unsafe int MarginBottom {
			get { return mediaDomElement->MarginBottom; } 
			set { mediaDomElement->MarginBottom = value; } 
		}
		/// <summary> Width </summary>
		public virtual unsafe double Width { 
			get { return mediaDomElement->Width; } 
			set { mediaDomElement->Width = value; } 
		}
		/// <summary> Unit for the width </summary>
		public virtual unsafe MediaElementUnit WidthUnit { 
			// Any value other than Pixel is stored as Percent.
			set { mediaDomElement->WidthUnit = (value==MediaElementUnit.Pixel)? CMediaDOMElement.Unit.Pixel: CMediaDOMElement.Unit.Percent; }
		}
		/// <summary> Minimum height </summary>
		public virtual unsafe String MinHeight { get { return new String(mediaDomElement->MinHeight->Text); } }
		/// <summary> Maximum height </summary>
		public virtual unsafe String MaxHeight { get { return new String(mediaDomElement->MaxHeight->Text); } }
		/// <summary> Horizontal property </summary>
		public virtual unsafe bool IsHorizontal { 
			get { return mediaDomElement->IsHorizontal; } 
			set { mediaDomElement->IsHorizontal = value; } 
		}
		/// <summary> Overflow property </summary>
		public virtual unsafe String Overflow { get { return new String(mediaDomElement->Overflow->Text); } }
		/// <summary> Hidden property </summary>
		public virtual unsafe bool IsHidden { 
			get { return mediaDomElement->IsHidden; } 
			set { mediaDomElement->IsHidden = value; } 
		}
		/// <summary> CSS style </summary>
		public virtual unsafe String Style { get { return new String(mediaDomElement->Style->Text); } }
		/// <summary> Custom properties </summary>
		public virtual unsafe String CustomProperties { get { return new String(mediaDomElement->CustomPropertiesString->Text); } }
	}
}
