/*
 * Manages page templates, the HTML skeletons that an interview fills when it renders a page, each
 * backed by a native media resource record of the page-template type. Static methods load one or
 * all stored templates from the database, or create a new template from a directory or a package
 * file. Every loader goes through Load, which keeps the loader's error as the last error. Saving,
 * deleting and restoring act on the template's own record, and RenderForQuestion hands the
 * template to the interview's page rendering with a single question.
 */
using System;
using System.Collections.Generic;
using Module.Library;

namespace WelviTix
{
    partial class PageTemplate
    {
        /// <summary>
        /// The marker tags that a page template's HTML file holds, each with the error of its
        /// absence; rendering fills them with the page.
        /// </summary>
        internal static readonly (string Tag, ErrorType Missing)[] Tags =
        {
            ("<syvonix:head/>", ErrorType.AdxMissingSyvonixHeadTag),
            ("<syvonix:form>", ErrorType.AdxMissingSyvonixFormTag),
            ("</syvonix:form>", ErrorType.AdxMissingSyvonixFormCloseTag),
            ("<syvonix:questions/>", ErrorType.AdxMissingSyvonixQuestionsTag),
            ("<syvonix:foot/>", ErrorType.AdxMissingSyvonixFootTag)
        };

        /// <summary>
        /// A new page template, stored on its own once saved.
        /// </summary>
        public unsafe PageTemplate(IContext ctx)
            : this(ctx, (CMediaResource*)new MediaResourceModel { BaseType = BaseTypeMedia_.BT_PageTemplate }.Block)
        {
        }

        /// <summary>
        /// Every member reaches the record through this wrapper; an instance made by the public
        /// constructor starts with a new resource model whose base type is page template.
        /// </summary>
        private unsafe MediaResourceModel Model
        {
            get { return NativeModel.Of<MediaResourceModel>(resource); }
        }

        public static IDictionary<int, IPageTemplate> GetAllPageTemplates(IContext context)
        {
            // LoadAll is limited to the page-template base type and wraps each record it finds
            // with the caller's context.
            return MediaResourceModel.LoadAll(Persistent_.Database, BaseTypeMedia_.BT_PageTemplate, x => (IPageTemplate)Wrap(context, x));
        }

        /// <summary>
        /// The stored page template, or null.
        /// </summary>
        public static IPageTemplate GetPageTemplate(IContext context, int id)
        {
            // Wrap turns a missing record into null rather than an empty wrapper.
            return Wrap(context, MediaResourceModel.Load(Persistent_.Database, BaseTypeMedia_.BT_PageTemplate, id));
        }

        public static IPageTemplateCreationResult CreateFromDirectory(IContext context, string directory)
        {
            // The template is made before loading so that a failed load can still report its error
            // through the result.
            PageTemplate template = new PageTemplate(context);
            return new PageTemplateCreationResult(template, template.LoadFromDirectory(directory));
        }

        /// <summary>
        /// One method for both factory calls: file is the package's path or its bytes.
        /// </summary>
        public static IPageTemplateCreationResult CreateFromFileAndExtract(IContext context, object file, string dstDirectory)
        {
            PageTemplate template = new PageTemplate(context);
            return new PageTemplateCreationResult(template, template.Load(x => x.LoadAndExtract(file, dstDirectory)));
        }

        private static unsafe PageTemplate Wrap(IContext context, MediaResourceModel model)
        {
            return model == null ? null : new PageTemplate(context, (CMediaResource*)model.Block);
        }

        /// <summary>
        /// Runs a loader of the model; its error becomes the last error.
        /// </summary>
        private bool Load(Func<MediaResourceModel, Error> load)
        {
            // The error is replaced on every load, so a success clears the error of an earlier
            // failure.
            lastError = load(Model);
            return lastError == null;
        }

        unsafe string IPageTemplate.Config
        {
            get { return Config; }
            set { ATL.AtlString.Set(Model.Config, value); }
        }

        public virtual bool IsSystem
        {
            get { return Model.IsSystem; }
            set { Model.IsSystem = value; }
        }

        public virtual bool LoadFromDirectory(string directory)
        {
            return Load(x => x.LoadDirectory(directory));
        }

        public virtual bool LoadFromFileAndExtract(string srcPath, string dstDirectory)
        {
            return Load(x => x.LoadAndExtract(srcPath, dstDirectory));
        }

        public virtual IMethodResult LoadFromMemory(byte[] data)
        {
            // Unlike the other loaders, this one reports its outcome as a method result that
            // carries the error, rather than as a bool.
            return new MethodResult { Success = Load(x => x.LoadPackage(data)), Error = lastError };
        }

        public virtual bool LoadFromMemoryAndExtract(string directory)
        {
            return Load(x => x.ExtractPackage(directory));
        }

        unsafe string IPageTemplate.Name
        {
            get { return Name; }
            set { ATL.AtlString.Set(Model.Name, value); }
        }

        /// <summary>
        /// The template filled with the question of that shortcut, as the interview renders a page.
        /// </summary>
        public virtual IPageRender RenderForQuestion(ISurvey survey, IInterview interview, string question, string ouptutId, IDictionary<string, string> properties)
        {
            Interview owner = (Interview)interview;
            // The template's own model is used as the page template, and the empty form tag makes
            // the interview build its default post form around the question; an unknown shortcut
            // leaves the page with no questions.
            return owner.RenderPage(Model, owner.Shown(question), ouptutId, "");
        }

        public virtual DateTime CreatedAt
        {
            get { return Model.CreatedAt; }
        }

        public virtual bool Delete()
        {
            // Delete and Restore differ only in the flag they pass; each passes the user and saves
            // the record in the same call.
            return Model.SetDeletedAndSave(true, Persistent_.Database, context.UserId);
        }

        public virtual DateTime DeletedAt
        {
            get { return Model.DeletedAt; }
        }

        public virtual bool Reload()
        {
            // A failed reload also marks the template as not loaded.
            return isLoaded = Model.Reload(Persistent_.Database);
        }

        public virtual bool Restore()
        {
            return Model.SetDeletedAndSave(false, Persistent_.Database, context.UserId);
        }

        public virtual bool Save()
        {
            return Model.Save(Persistent_.Database, context.UserId);
        }

        public virtual DateTime UpdatedAt
        {
            get { return Model.UpdatedAt; }
        }
    }

    /// <summary>
    /// The page template when it loaded; otherwise the error.
    /// </summary>
    internal class PageTemplateCreationResult : MethodResult, IPageTemplateCreationResult
    {
        public PageTemplateCreationResult(PageTemplate template, bool loaded)
        {
            this.Success = loaded;
            this.Error = template.LastError;
            // A failed load leaves PageTemplate null, so callers check Success or the template
            // before using it.
            this.PageTemplate = loaded ? template : null;
        }

        public virtual IPageTemplate PageTemplate { get; set; }
    }
}
