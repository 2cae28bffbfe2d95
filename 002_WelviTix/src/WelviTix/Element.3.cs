using System;

namespace WelviTix
{
    partial class Element
    {
        public virtual IControlRender RenderControl(IInterview interview, string outputId = "")
        {
            throw new NotImplementedException("issue 11");
        }

        public virtual IPageRender RenderPage(IInterview interview, string outputId = "", string formTag = "")
        {
            throw new NotImplementedException("issue 11");
        }
    }
}
