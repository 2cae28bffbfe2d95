/*
 * Gives the media element's interface its setters: each string property is written into the
 * matching field of the native media DOM element, and each getter returns the class's own
 * property. Save persists the element by saving the survey document that holds it.
 */
using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class MediaElement
    {
        unsafe string IMediaElement.CustomProperties
        {
            get { return CustomProperties; }
            set { ATL.AtlString.Set(mediaDomElement->CustomPropertiesString, value); }
        }

        unsafe string IMediaElement.MaxHeight
        {
            get { return MaxHeight; }
            set { ATL.AtlString.Set(mediaDomElement->MaxHeight, value); }
        }

        unsafe string IMediaElement.MinHeight
        {
            get { return MinHeight; }
            set { ATL.AtlString.Set(mediaDomElement->MinHeight, value); }
        }

        unsafe string IMediaElement.Overflow
        {
            get { return Overflow; }
            set { ATL.AtlString.Set(mediaDomElement->Overflow, value); }
        }

        /// <summary>
        /// The media element is kept in its survey's document, which is saved whole.
        /// </summary>
        public virtual unsafe bool Save()
        {
            return Module1.CQuestionnaire__Save(questionnaire, Persistent_.Database);
        }

        unsafe string IMediaElement.Style
        {
            get { return Style; }
            set { ATL.AtlString.Set(mediaDomElement->Style, value); }
        }

        unsafe MediaElementUnit IMediaElement.WidthUnit
        {
            // Any native unit other than Pixel reads as Percentage.
            get { return mediaDomElement->WidthUnit == CMediaDOMElement.Unit.Pixel ? MediaElementUnit.Pixel : MediaElementUnit.Percentage; }
            // Unlike the string setters, the unit goes through the class's own WidthUnit property
            // rather than straight into the native field.
            set { WidthUnit = value; }
        }
    }
}
