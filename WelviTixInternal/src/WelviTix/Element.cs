using System;
using System.Collections;
using System.Collections.Generic;

namespace WelviTix
{
	/// <summary> Element of the DOM-tree </summary>
	/// <remarks>
	/// A DOM Element may be Block, Section, Choice, TagCloud, Shape or Condition
	/// This class correspond to CDOMElement.
	/// It has two sub-classes
	///  <see cref="WelviTix.Element.ElementCollection"/> as child collection
	///  <see cref="WelviTix.Element.MediaElementCollection"/> as media collection 
	/// </remarks>
	internal partial class Element : IElement
	{
		/// <summary>
		/// Raw pointers into the native questionnaire model; this wrapper never frees them, so they
		/// stay valid only while the native questionnaire and element live.
		/// </summary>
		unsafe private CQuestionnaire* questionnaire;
		unsafe private CDOMElement* domElement;
		private IContext context;
		private Element.ElementCollection children;
		private Element.MediaElementCollection mediaElements;
		private ExtensionPropertyCollection extensionProperties;
		private bool isLoaded;
		
		unsafe public Element (IContext context, CQuestionnaire* questionnaire, CDOMElement* elem) {
			this.questionnaire = questionnaire;
			this.domElement = elem;
			this.context = context;

			// Child, media and extension collections hold the same native pointers and read them
			// live on each call, so they reflect later changes to the native element.
			children = new Element.ElementCollection(context, questionnaire, elem);
			mediaElements = new Element.MediaElementCollection(context, this.questionnaire, domElement);
			extensionProperties = new ExtensionPropertyCollection(this.questionnaire, domElement);
			// Set once here and never cleared; IsLoaded only reports that the wrapper was built
			// over an element.
			isLoaded = true;
		}
		#region === IRecordEntity members ===
		/// <summary> Element Id </summary>
		public virtual unsafe int Id {
			get {
				return domElement->Id;
			}
		}

		/// <summary> Return the Id of the user how created the record </summary>
		public virtual unsafe int CreatedBy
		{
			get
			{
				return domElement->CreatedBy;
			}
		}
		/// <summary> Return the Id of the user how last edited the record </summary>

		public virtual unsafe int UpdatedBy
		{
			get
			{
				return domElement->UpdatedBy;
			}
		}
		/// <summary> Return the Id of the user how deleted the record </summary>
		public virtual unsafe int DeletedBy
		{
			get
			{
				return domElement->DeletedBy;
			}
		}
		/// <summary> Return the last error from the last call to a method of the current object </summary>
		public virtual IError LastError { get { return null; } }
		/// <summary> Test whether the record is loaded </summary>
		public virtual bool IsLoaded() { return isLoaded; }
		/// <summary> Test whether the record is marked as deleted </summary>
		public virtual unsafe bool IsDeleted() { return domElement->IsDeleted; }
		/// <summary> Reload the content of the record with data from the server </summary>
		public virtual bool Reload() { return false; }
		#endregion
		#region === IElement general properties ===
		/// <summary> Question (or section or regulator) associated to the DOM element </summary>
		public virtual unsafe int QuestionId {
			get {
				return domElement->QuestionId;
			}
			set {
				domElement->QuestionId = value;
			}
		}

		/// <summary> Id of the parent Element in the DOM tree </summary>
		public virtual unsafe int ParentId { 
			get { 
				// A validation link is an intermediate node, so the reported parent skips it and
				// gives the id of the element above it; -1 means no parent.
				CDOMElement* parent = domElement->Parent;
				int parentId = -1;
				if (parent != null) 
				{
					// if Validation then return parent.Parent
					parentId = (parent->IsValidationLink)? parent->Parent->Id: parent->Id;
				}
				return parentId;
			}
			set {
				// Captured before relinking, because unlink or linkFromDom replaces
				// domElement->Parent.
				CDOMElement* prevParent = domElement->Parent;
				// A value of -1 detaches the element from the tree; any other value links it under
				// the element with that id.
				if (-1 == value) 
					domElement->unlink();
				else
					questionnaire->linkFromDom(value, -1, domElement);
				// if previous parent was condition, fix the link
				if (prevParent != null && prevParent->DomType == CDOMElement.Type.Condition) 
					questionnaire->fixIsConditional(prevParent->Id);
			}
		}
		/// <summary> Parent Element in the DOM tree </summary>
		public virtual unsafe IElement Parent { 
			get { 
				int parentId;
				CDOMElement* parentDom = domElement->Parent;
				if (parentDom == null) 
					return null;
				if ( parentDom->IsValidationLink)
					parentId = parentDom->Parent->Id;
				else
					parentId = parentDom->Id;

				// The parent is found by a linear scan over all questionnaire elements, matching
				// the id worked out above; if none matches, null is returned even though a native
				// parent exists.
				int count = questionnaire->Count;
				for(int i=0; i<count; i++) 
				{
					CDOMElement* element = questionnaire->getAt(i);
					if (element->Id == parentId) 
						return new Element(context, questionnaire, element);
				}
				return null;
			}
		}
		/// <summary> Position of the DOM element within the questionnaire </summary>
		public virtual unsafe int Position {
			get {
				// Under a validation link the position is offset by the link's own position. For
				// example, position 2 under a link at position 3 is reported as 5.
				CDOMElement* parentdom = domElement->Parent;
				if (parentdom != null && parentdom->IsValidationLink) 
						return domElement->Position + parentdom->Position;
				return domElement->Position;
			}
			set {
				CDOMElement* parentdom = domElement->Parent;
				// An element with no parent is moved among the survey's elements, where
				// Elements.Create(position) places one (out of range: the last).
				if (parentdom == null) {
					Survey.Elements.Remove(Model);
					Survey.Elements.Insert((uint)value <= (uint)Survey.Elements.Count ? value : Survey.Elements.Count, Model);
				}
				// Non-section children of a validation link are repositioned by moving the link
				// itself inside the grandparent, so the element stays with its link.
				else if (parentdom->IsValidationLink && domElement->DomType != CDOMElement.Type.Section)
					parentdom->Parent->linkPositionFromDom(value, parentdom);
				else
					parentdom->linkPositionFromDom(value, domElement);
			}
		}
		/// <summary> Type of the DOM element </summary>
		public virtual unsafe ElementType Type { 
			set {
				// Once an element is a Condition, its type is left unchanged. Unknown values map
				// to Block.
				if (domElement->DomType != CDOMElement.Type.Condition)
					domElement->DomType = (value==ElementType.Page)? CDOMElement.Type.Block:
										(value==ElementType.Container)? CDOMElement.Type.Section:
											(value==ElementType.Question)? CDOMElement.Type.Choice:
												(value==ElementType.Caption)? CDOMElement.Type.TagCloud:
													(value==ElementType.Control)? CDOMElement.Type.Shape:
														(value==ElementType.MergingPage)? CDOMElement.Type.Condition: CDOMElement.Type.Block;
			}
		}
		public virtual unsafe int ExtensionId {
			get {
				// Only Block and Condition use ExtensionId, and Shape uses ShapeExtensionId; every
				// other type reports -1.
				switch (domElement->DomType) {
				case CDOMElement.Type.Block:
				case CDOMElement.Type.Condition:
					return domElement->ExtensionId;
				case CDOMElement.Type.Shape:
					return domElement->ShapeExtensionId;
				}
				return -1;
			}
		}

		public virtual IExtensionPropertyCollection ExtensionProperties { get { return extensionProperties; } }
		#endregion
		#region === IElementI control page render operation ===
		/// <summary> Rendered the DOM element as a control </summary>
		public virtual IControlRender RenderControl(IInterview interview) {
			// Passes an empty string to the two-argument overload.
			return RenderControl(interview,"");
		}
		/// <summary> Rendered the DOM element as a page (control with form in JavaScript) </summary>
		public virtual IPageRender RenderPage(IInterview interview) {
			return RenderPage(interview,"");
		}
		#endregion
		#region === IElementI sibling and children ===
		/// <summary> Previous sibling DOM element within the parent element </summary>
		public virtual unsafe IElement PrevSibling {
			get {
				CDOMElement* parentDom = domElement->Parent;
				// A zero parent pointer means a root element, which has no siblings.
				if (0 != (int)parentDom) {
					int count = parentDom->Children->Count;
					int i;
					// Siblings are matched by id, not by pointer, so the scan finds the first
					// child that shares this element's id.
					for (i = 0; i != count && parentDom->Children->getAt(i)->Id != domElement->Id; i++);
					// The element was not found among its parent's children.
					if (i == count)
						return null;
					return (0 == i)? null: new Element(context, questionnaire, parentDom->Children->getAt(i-1));
				} 
				return null;
			}
		}
		/// <summary> Next sibling DOM element within the parent element </summary>
		public virtual unsafe IElement NextSibling { 
			get {
				CDOMElement* parentDom = domElement->Parent;
				if (0 != (int)parentDom) {
					int count = parentDom->Children->Count;
					int i;
					for (i = 0; i != count && parentDom->Children->getAt(i)->Id != domElement->Id; i++);
					if (i == count)
						return null;
					int k = i + 1;
					// The last child has no next sibling.
					return (parentDom->Children->Count == k)? null: new Element(context, questionnaire, parentDom->Children->getAt(k));
				}
				return null;
			}
		}
		/// <summary> First child DOM element </summary>
		public virtual unsafe IElement FirstChild { 
			get {
				// Each call wraps the native child in a new Element, so the results are not
				// reference-equal across calls.
				return (0 == domElement->Children->Count)? null: new Element(context, questionnaire, domElement->Children->getAt(0));
			}
		}
		/// <summary> Last child DOM element </summary>
		public virtual unsafe IElement LastChild { 
			get {
				return (0 == domElement->Children->Count)? null: new Element(context, questionnaire, domElement->Children->getAt(domElement->Children->Count-1));
			}
		}
		/// <summary> Collection of child DOM element </summary>
		public virtual IElementCollection Children { get { return children; } }
        #endregion
		#region === IElement media elements ===
		/// <summary> Collection of media elements </summary>
		public virtual IMediaElementCollection MediaElements { get { return mediaElements; } }
		#endregion

		/// <summary> Collection of standard child DOM elements </summary>
		public partial class ElementCollection : IElementCollection
		{
			unsafe private CQuestionnaire* questionnaire;
			unsafe private CDOMElement* parentDomElement;
			private IContext context;

			unsafe public ElementCollection (IContext context, CQuestionnaire* questionnaire, CDOMElement* elem) {
				this.questionnaire = questionnaire;
				this.parentDomElement = elem;
				this.context = context;
			}

			/// <summary> Child element interface at the specified position </summary>
			public unsafe virtual IElement this[int position] {
				get { 
					// The position is passed straight to native getAt with no bounds check here.
					CDOMElement* elem = parentDomElement->Children->getAt(position);
					return new Element(context, questionnaire, elem);
				}
			}

			/// <summary> Child element interface for the specified Id </summary>
			public unsafe virtual IElement GetById(int id) { 
				int count = parentDomElement->Children->Count;
				for (int i=0; i<count; i++) {
					CDOMElement* elem = parentDomElement->Children->getAt(i);
					if (elem->Id == id) 
						return new Element(context, questionnaire, elem);
				}
				return null;
			}

			/// <summary> First child element interface of the specified type </summary>
			public unsafe virtual IElement GetByType(ElementType type) { 
				// Unknown ElementType values fall back to Block, matching the Type setter.
				CDOMElement.Type syvonixType = (type == ElementType.Page)? CDOMElement.Type.Block: 
					(type == ElementType.Container)? CDOMElement.Type.Section: 
					(type == ElementType.Question)? CDOMElement.Type.Choice: 
					(type == ElementType.Caption)? CDOMElement.Type.TagCloud: 
					(type == ElementType.Control)? CDOMElement.Type.Shape: 
					(type == ElementType.MergingPage)? CDOMElement.Type.Condition: CDOMElement.Type.Block;
				int count = parentDomElement->Children->Count;
				for (int i=0; i<count; i++) {
					CDOMElement* elem = parentDomElement->Children->getAt(i);
					if (elem->DomType == syvonixType) 
						return new Element(context, questionnaire, elem);
				}
				return null;
			}

			/// <summary> Remove the child element at the specified position </summary>
			public virtual bool Remove(int position) {
				// Deletion goes through the child's Delete; the bool result is passed back
				// unchanged.
				return this[position].Delete();
			}

			/// <summary> Returns an enumerator that iterates through child element </summary>
			public unsafe System.Collections.Generic.IEnumerator<IElement> GetEnumerator() {
				return new ElementIterator(context, questionnaire, parentDomElement);
			}
			IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

			/// <summary> Child element iterator </summary>
			public partial class ElementIterator : IElementIterator
			{
				unsafe private CQuestionnaire* questionnaire;
				unsafe private CDOMElement* parentDomElement;
				private IContext context;
				private int index;

				unsafe public ElementIterator (IContext context, CQuestionnaire* questionnaire, CDOMElement* elem) {
					this.questionnaire = questionnaire;
					this.parentDomElement = elem;
					this.context = context;
					// Starts before the first child, so MoveNext must be called before Current.
					this.index = -1;
				}

				/// <summary> Child element interface at the current position </summary>
				public unsafe virtual IElement Current { get { return new Element(context, questionnaire, parentDomElement->Children->getAt(index)); } }

				/// <summary> Child element interface at the current position </summary>
				object IEnumerator.Current { get { return Current; } }

				/// <summary> Reset the iterator </summary>
				public virtual void Reset() { this.index = -1; }
				protected virtual void Dispose(bool disposing) { }
				public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }
			}
		}


		/// <summary> Collection of media for a DOM element </summary>
		public partial class MediaElementCollection : IMediaElementCollection
		{
			unsafe private CQuestionnaire* questionnaire;
			unsafe private CDOMElement* domElement;
			private IContext context;

			unsafe public MediaElementCollection (IContext context, CQuestionnaire* questionnaire, CDOMElement* elem) {
				this.questionnaire = questionnaire;
				this.domElement = elem;
				this.context = context;
			}

			/// <summary> Count of medias </summary>
			public unsafe virtual int Count { 
				get { 
					int count = 0;
					// Media flagged as custom properties are stored in the same native list but
					// are not counted.
					int itemCount = domElement->MediaCount;
					for (int i=0; i<itemCount; i++) {
						if (!domElement->Medias[i]->IsCustomProperty)
							count++;
					}
					return count;
				}
			}

			/// <summary> Media at the dpecified position </summary>
			public unsafe virtual IMediaElement this[int questionId] { 
				// Although the parameter is named questionId, the match is against the media
				// element's Id, and custom-property entries are not skipped.
				get { 
					int itemCount = domElement->MediaCount;
					for (int i=0; i<itemCount; i++) {
						CMediaDOMElement* mediaElement = domElement->Medias[i];
						if (mediaElement->Id == questionId) 
							return new MediaElement(context, questionnaire, mediaElement);
					}
					return null; 
				}
			}

			/// <summary> Media with the specified Id </summary>
			public unsafe virtual IMediaElement GetByMediaId(int mediaId) { 
				// Returns the first match on MediaId, including custom-property entries.
				int itemCount = domElement->MediaCount;
				for (int i=0; i<itemCount; i++) {
					CMediaDOMElement* mediaElement = domElement->Medias[i];
					if (mediaElement->MediaId == mediaId) 
						return new MediaElement(context, questionnaire, mediaElement); 
				}
				return null; 
			}

			/// <summary> Returns an enumerator that iterates through media collection </summary>
			public unsafe System.Collections.Generic.IEnumerator<IMediaElement> GetEnumerator() {
				return new MediaElementIterator(context, questionnaire, domElement);
			}
			IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

			
			/// <summary> Media iterator </summary>
			public class MediaElementIterator : IMediaElementIterator
			{
				unsafe private CQuestionnaire* questionnaire;
				unsafe private CDOMElement* domElement;
				private IContext context;
				private int index;

				unsafe public MediaElementIterator (IContext ctx, CQuestionnaire* questionnaire, CDOMElement* elem) {
					this.questionnaire = questionnaire;
					this.domElement = elem;
					this.context = ctx;
					// Starts before the first item; Current is valid only after MoveNext returns
					// true.
					this.index = -1;
				}
				/// <summary> Media interface at the current position </summary>
				public unsafe virtual IMediaElement Current { get { return new MediaElement(context, questionnaire, domElement->Medias[index]); } }
				/// <summary> Media interface at the current position </summary>
				object IEnumerator.Current { get { return Current; } }

				/// <summary> Move the itreator to the next position </summary>
				public virtual unsafe bool MoveNext() {
					int max = domElement->MediaCount;
					// Skips custom-property entries so the enumeration agrees with Count. Once the
					// end is passed, index stays at or beyond max and later calls keep returning
					// false.
					while(++index < max) 	// search next media that is not a custom property
						if (!domElement->Medias[index]->IsCustomProperty) 
							break;
					return (index < max);
				}
				/// <summary> Reset the iterator </summary>
				public virtual void Reset() { this.index = -1; }
				protected virtual void Dispose(bool disposing) { }
				public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }
			}
		}	
	}
}
