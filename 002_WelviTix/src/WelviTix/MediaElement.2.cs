using System;
using System.Collections.Generic;

namespace WelviTix
{
    partial class MediaElement
    {
        string IMediaElement.CustomProperties
        {
            get { return CustomProperties; }
            set { throw new NotImplementedException("issue 9"); }
        }

        string IMediaElement.MaxHeight
        {
            get { return MaxHeight; }
            set { throw new NotImplementedException("issue 9"); }
        }

        string IMediaElement.MinHeight
        {
            get { return MinHeight; }
            set { throw new NotImplementedException("issue 9"); }
        }

        string IMediaElement.Overflow
        {
            get { return Overflow; }
            set { throw new NotImplementedException("issue 9"); }
        }

        public virtual bool Save()
        {
            throw new NotImplementedException("issue 9");
        }

        string IMediaElement.Style
        {
            get { return Style; }
            set { throw new NotImplementedException("issue 9"); }
        }

        MediaElementUnit IMediaElement.WidthUnit
        {
            get { throw new NotImplementedException("issue 9"); }
            set { WidthUnit = value; }
        }
    }
}
