/*
 * Wraps a native media resource of the control base type and reaches its fields through a
 * MediaResourceModel view of that pointer. Static factories either load stored controls from the
 * database or build a new control and fill it from a directory or a package. Every load goes
 * through Load, which stores the loader's error in lastError, and ControlCreationResult then
 * copies that error. Save, Delete and Restore write to the database under the context's user id.
 * Reload also sets the flag that IsLoaded returns. Rendering is handed to the interview.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Module.Library;

namespace WelviTix
{
    /// <summary>
    /// A control: a media resource that renders a question. Its data is its package (a zip of its
    /// directory, with config.xml as its config); it is stored on its own, or with its survey.
    /// </summary>
    internal partial class Control : IControl
    {
        /// <summary>
        /// Supplies the user id passed to Save, Delete and Restore.
        /// </summary>
        private IContext context;

        internal unsafe CMediaResource* resource;

        /// <summary>
        /// True for new and wrapped controls; only Reload changes it, to that reload's outcome.
        /// </summary>
        private bool isLoaded = true;

        /// <summary>
        /// Set by every Load call, null on success, so each load replaces the previous error.
        /// </summary>
        private IError lastError;

        /// <summary>
        /// A new control, stored on its own once saved.
        /// </summary>
        public unsafe Control(IContext context)
            : this(context, (CMediaResource*)new MediaResourceModel { BaseType = BaseTypeMedia_.BT_Control }.Block)
        {
        }

        /// <summary>
        /// Only stores the pointer. The model is looked up from it on each access.
        /// </summary>
        public unsafe Control(IContext context, CMediaResource* resource)
        {
            this.context = context;
            this.resource = resource;
        }

        private unsafe MediaResourceModel Model
        {
            // Looked up on each access, so every property works on the native resource the pointer
            // names.
            get { return NativeModel.Of<MediaResourceModel>(resource); }
        }

        public static IDictionary<int, IControl> GetAllControls(IContext context)
        {
            // Only resources of the control base type are loaded, and each is wrapped with the
            // same context.
            return MediaResourceModel.LoadAll(Persistent_.Database, BaseTypeMedia_.BT_Control, x => (IControl)Wrap(context, x));
        }

        /// <summary>
        /// The stored control, or null.
        /// </summary>
        public static IControl GetControl(IContext context, int id)
        {
            // Wrap turns a null model, meaning no such id, into a null control.
            return Wrap(context, MediaResourceModel.Load(Persistent_.Database, BaseTypeMedia_.BT_Control, id));
        }

        public static IControlCreationResult CreateFromDirectory(IContext context, string directory)
        {
            Control control = new Control(context);
            // The control is built even if loading fails, but the result carries it only on
            // success, together with its error.
            return new ControlCreationResult(control, control.LoadFromDirectory(directory));
        }

        /// <summary>
        /// One method for both factory calls: file is the package's path or its bytes.
        /// </summary>
        public static IControlCreationResult CreateFromFileAndExtract(IContext context, object file, string dstDirectory)
        {
            Control control = new Control(context);
            return new ControlCreationResult(control, control.Load(x => x.LoadAndExtract(file, dstDirectory)));
        }

        private static unsafe Control Wrap(IContext context, MediaResourceModel model)
        {
            return model == null ? null : new Control(context, (CMediaResource*)model.Block);
        }

        /// <summary>
        /// Runs a loader of the model; its error becomes the last error.
        /// </summary>
        private bool Load(Func<MediaResourceModel, Error> load)
        {
            // Overwrites any earlier error, with null when the loader succeeds.
            lastError = load(Model);
            return lastError == null;
        }

        public virtual unsafe string Name
        {
            get { return ATL.AtlString.Get(Model.Name); }
            set { ATL.AtlString.Set(Model.Name, value); }
        }

        public virtual unsafe string Config
        {
            get { return ATL.AtlString.Get(Model.Config); }
            set { ATL.AtlString.Set(Model.Config, value); }
        }

        /// <summary>
        /// A copy of the bytes; assign Data to write back.
        /// </summary>
        public virtual ICollection<byte> Data
        {
            get { return Model.Bytes.ToList(); }
            // ToArray throws on a null value, and the model's bytes are then left as they were.
            set { Model.Bytes = value.ToArray(); }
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

        public virtual IMethodResult LoadFromMemory(byte[] data)
        {
            // Object initializers run in order, so Success is computed first and Error then reads
            // the lastError this load has just set.
            return new MethodResult { Success = Load(x => x.LoadPackage(data)), Error = lastError };
        }

        public virtual bool LoadFromFileAndExtract(string srcPath, string dstDirectory)
        {
            return Load(x => x.LoadAndExtract(srcPath, dstDirectory));
        }

        public virtual bool LoadFromMemoryAndExtract(string directory)
        {
            return Load(x => x.ExtractPackage(directory));
        }

        /// <summary>
        /// The question of that shortcut, as the interview renders a control.
        /// </summary>
        public virtual IControlRender RenderForQuestion(ISurvey survey, IInterview interview, string question, string ouptutId, IDictionary<string, string> properties)
        {
            // The cast means this works only with the engine's own Interview. The question is
            // found by its shortcut and rendered under the given output id.
            Interview owner = (Interview)interview;
            return owner.RenderControl(owner.Shown(question), ouptutId);
        }

        public virtual int Id
        {
            get { return Model.Id; }
        }

        public virtual int CreatedBy
        {
            get { return Model.CreatedBy; }
        }

        public virtual DateTime CreatedAt
        {
            get { return Model.CreatedAt; }
        }

        public virtual int UpdatedBy
        {
            get { return Model.UpdatedBy; }
        }

        public virtual DateTime UpdatedAt
        {
            get { return Model.UpdatedAt; }
        }

        public virtual int DeletedBy
        {
            get { return Model.DeletedBy; }
        }

        public virtual DateTime DeletedAt
        {
            get { return Model.DeletedAt; }
        }

        public virtual IError LastError
        {
            get { return lastError; }
        }

        public virtual bool IsDeleted()
        {
            return Model.IsDeleted;
        }

        public virtual bool IsLoaded()
        {
            return isLoaded;
        }

        public virtual bool Save()
        {
            return Model.Save(Persistent_.Database, context.UserId);
        }

        public virtual bool Reload()
        {
            // The assignment keeps IsLoaded in step with the latest reload's result.
            return isLoaded = Model.Reload(Persistent_.Database);
        }

        public virtual bool Delete()
        {
            // Delete and Restore differ only in the flag they pass; both save straight away.
            return Model.SetDeletedAndSave(true, Persistent_.Database, context.UserId);
        }

        public virtual bool Restore()
        {
            return Model.SetDeletedAndSave(false, Persistent_.Database, context.UserId);
        }
    }

    /// <summary>
    /// The control when it loaded; otherwise the error.
    /// </summary>
    internal class ControlCreationResult : MethodResult, IControlCreationResult
    {
        public ControlCreationResult(Control control, bool loaded)
        {
            // Error is copied even on success, where Load left it null.
            this.Success = loaded;
            this.Error = control.LastError;
            this.Control = loaded ? control : null;
        }

        public virtual IControl Control { get; set; }
    }
}
