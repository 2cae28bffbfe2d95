using System;
using System.Collections.Generic;

namespace WelviTix
{
	/// <summary>
	/// Plain holder of rendering output, filled in by the renderer; every member is freely settable
	/// and starts null or false.
	/// </summary>
	public class PageRender : IPageRender
	{
		string outputId;
		string html;
		string header;
		string form;
		string footer;
		bool isRendered;
		ICollection<IError> errors;

		#region === IPageRender members ===
		/// <summary> Id of the HTML TEXT element that were rendered </summary>
		public virtual String OutputId { get { return outputId; } set { outputId = value; } }
		/// <summary> HTML rendered without the surpound of the WEB server's markup </summary>
		public virtual String Html { get { return html; } set { html = value; } }
		/// <summary> Interview's header markup  </summary>
		public virtual String Header { get { return header; } set { header = value; } }
		/// <summary> Interview's form markup (i.e. &lt;FORM&gt;...&lt;/FORM&gt;) </summary>
		public virtual String Form { get { return form; } set { form = value; } }
		/// <summary> Interview's footer markup  </summary>
		public virtual String Footer { get { return footer; } set { footer = value; } }
		/// <summary> Whether the template and rendering was done  </summary>
		public virtual bool IsRendered { get { return isRendered; } set { isRendered = value; } }
		/// <summary> List of error sincethe last rendering</summary>
		public virtual ICollection<IError> Errors { get { return errors; } set { errors = value; } }
		#endregion
	}
}
