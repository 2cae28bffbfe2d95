using WelviTix;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace WelviTix
{
    /// <summary>
    /// <para>Implements the <see cref="ITheme">ITheme</see> interface.</para>
    /// <para>Defines the properties that constitute a theme.</para>
    /// </summary>
    public unsafe partial class Theme
        : ITheme
    {
        internal object themeLock;
        internal CInternetTheme* theme;
        internal IContext context;
        private PropertyCollection properties;
        private bool isLoaded;
        private IError lastError;

        /// <summary>
        /// Initializes a new instance of <see cref="Theme">Theme</see>.
        /// </summary>
        /// <param name="context">The associated context.</param>
        /// <param name="pTheme">
        /// The pointer to the internal theme object from the system.
        /// </param>
        public Theme(
            IContext context,
            CInternetTheme* pTheme
        )
        {
            themeLock = new object( );
            this.theme = pTheme;
            this.context = context;
            this.properties = new PropertyCollection(this);
            this.isLoaded = true;
            this.lastError = null;
        }

        private static object ThemesCacheLock = new object();
        private static Dictionary<int, ITheme> ThemesCache =
                    new Dictionary<int, ITheme>();

        /// <summary>
        /// Retrieves an existing theme object corresponding to the the given id.
        /// </summary>
        /// <param name="context">The associated context.</param>
        /// <param name="id">The identifier.</param>
        /// <returns>The theme object.</returns>
        public static ITheme GetTheme(IContext context, int id)
        {
            // One static lock guards the whole cache, so two callers asking for the same id at
            // once never build two Theme objects for it.
            lock (ThemesCacheLock)
            {
                // The cast throws InvalidCastException for any IContext that is not a Context, and
                // it does so while the cache lock is held.
                Context internalContext = (Context)context;

                // search cache for already instantiated theme
                ITheme theme;
                // A miss builds the theme and caches it before the load check below, so a theme
                // that failed to load stays cached and every later call for that id returns null
                // until ClearThemesCache runs.
                if (!ThemesCache.TryGetValue(id, out theme))
                {
                    theme = new Theme(internalContext, id);
                    ThemesCache[id] = theme;
                }

                if (!theme.IsLoaded())
                {
                    // Callers must handle null here, because a cached entry that is not loaded is
                    // never handed out.
                    return null; // call had failed so theme comes back in a wrong state
                }

                return theme;
            }
        }

        /// <summary>
        /// Clears the internal themes cache.
        /// </summary>
        public static void ClearThemesCache()
        {
            lock (ThemesCacheLock)
            {
                // Clearing only drops the cache's references. Themes already handed out keep
                // working, and the next GetTheme for an id builds a new instance, so two live
                // objects can then exist for the same id.
                ThemesCache.Clear();
            }
        }

        /// <summary>
        /// <para>Reads-only the theme identifier.</para>
        /// <para>A positive value is valid.</para>
        /// </summary>
        public virtual int Id
        {
            get
            {
                // Every read of the native theme goes through themeLock, so a read never overlaps
                // Clear, which overwrites the same native object under the same lock.
                lock (this.themeLock)
                {
                    return Module1.GetThemeId(this.theme);
                }
            }
        }

        /// <summary>
        /// <para>Reads-only the identifier of the user who created this theme.</para>
        /// <para>A positive value is valid.</para>
        /// </summary>
        public virtual int CreatedBy
        {
            get
            {
                lock (this.themeLock)
                {
                    return Module1.GetThemeCreatedBy(this.theme);
                }
            }
        }

        /// <summary>
        /// <para>Reads-only the identifier of the user who updated this theme.</para>
        /// <para>A positive value is valid.</para>
        /// </summary>
        public virtual int UpdatedBy
        {
            get
            {
                lock (this.themeLock)
                {
                    return Module1.GetThemeUpdatedBy(this.theme);
                }
            }
        }

        /// <summary>
        /// <para>Reads-only the identifier of the user who deleted this theme.</para>
        /// <para>A positive value is valid.</para>
        /// </summary>
        public virtual int DeletedBy
        {
            get
            {
                lock (this.themeLock)
                {
                    return Module1.GetThemeDeletedBy(this.theme);
                }
            }
        }

        /// <summary>
        /// <para>Reads-only the last error occurred.</para>
        /// </summary>
        public virtual IError LastError
        {
            get
            {
                lock (this.themeLock)
                {
                    // This always returns null, whatever lastError holds.
                    return null;
                }
            }
        }

        /// <summary>
        /// <para>Indicates whether if this theme object is complete.</para>
        /// </summary>
        /// <returns>
        /// True if all properties have been loaded.
        /// </returns>
        public virtual bool IsLoaded()
        {
            lock (this.themeLock)
            {
                // This is set to true in the pointer constructor, so a Theme built that way always
                // reports itself as loaded.
                return isLoaded;
            }
        }

        /// <summary>
        /// <para>Indicates whether if this theme object has been marked as deleted.</para>
        /// </summary>
        /// <returns>
        /// True if this theme has been marked as deleted.
        /// </returns>
        public virtual bool IsDeleted()
        {
            lock (this.themeLock)
            {
                return Module1.IsThemeDeleted(this.theme);
            }
        }

        /// <summary>
        /// <para>Reads-only the properties associated to this theme.</para>
        /// </summary>
        /// <returns>
        /// The properties.
        /// </returns>
        public virtual IThemePropertyCollection Properties
        {
            get
            {
                lock (this.themeLock)
                {
                    return properties;
                }
            }
        }

        // Nested types
        public class Property : IThemeProperty
        {
            /// <summary>
            /// Each property has its own lock, independent of the owning theme's themeLock, so
            /// locking the theme does not stop property values from changing.
            /// </summary>
            internal object propertyLock;
            private string name;
            private string value;
            private bool isInherited;

            /// <summary>Initializes a new instance of <see cref="Property">Property</see>.</summary>
            /// <param name="name">The name.</param>
            /// <param name="value">The value.</param>
            public Property(
                string name,
                string value
            )
            {
                propertyLock = new object( );
                this.name = name;
                this.value = value;
                this.isInherited = false;
            }

            /// <summary>
            /// <para>Gets or sets the name of this property.</para>
            /// </summary>
            public virtual string Name
            {
                get
                {
                    lock (this.propertyLock)
                    {
                        return name;
                    }
                }
                set
                {
                    lock (this.propertyLock)
                    {
                        name = value;
                    }
                }
            }

            /// <summary>
            /// <para>Gets or sets the value of this property.</para>
            /// </summary>
            public virtual string Value
            {
                get
                {
                    lock (this.propertyLock)
                    {
                        return value;
                    }
                }
                set
                {
                    lock (this.propertyLock)
                    {
                        // "this." is needed because the setter's implicit parameter is also called
                        // value and hides the field.
                        this.value = value;
                    }
                }
            }

            /// <summary>
            /// <para>Gets a value indicating if this property has been inherited from another theme.</para>
            /// </summary>
            public virtual bool IsInherited
            {
                get
                {
                    lock (this.propertyLock)
                    {
                        return isInherited;
                    }
                }
                set
                {
                    lock (this.propertyLock)
                    {
                        isInherited = value;
                    }
                }
            }
        }

        public partial class PropertyCollection
            : IThemePropertyCollection,
            IDisposable
        {
            private Theme theme;
            private IContext context;
            private CInternetTheme* pTheme;
            private CInternetTheme* defaultTheme;

            public PropertyCollection(
                Theme owner
            )
            {
                // The collection shares the owner's native pointer and locks on the owner's
                // themeLock, so it is only valid while the owner's native theme is alive.
                this.theme = owner;
                this.context = owner.context;
                this.pTheme = owner.theme;
                // The 164-byte block must match the size passed to delete in both the catch below
                // and ReleaseDefaultTheme.
                var allocated = (CInternetTheme*)Module1.@new(164u);
                try
                {
                    // If the allocation returns null, defaultTheme stays null and Clear then
                    // passes null as the source to AssignTheme.
                    defaultTheme =
                        ((allocated != null)
                        ? Module1.ConstructTheme(allocated)
                        : null);
                }
                catch
                {
                    // If ConstructTheme throws, the raw block is freed without a destructor call,
                    // because no object was ever constructed in it. The exception is then
                    // rethrown.
                    Module1.delete(allocated, 164u);
                    throw;
                }
            }

            /// <summary>
            /// Nulling the field after delete makes a second Dispose do nothing instead of freeing
            /// the block twice.
            /// </summary>
            private void ReleaseDefaultTheme()
            {
                var pointer = this.defaultTheme;
                if (pointer != null)
                {
                    Module1.DestructTheme(pointer);
                    Module1.delete(pointer, 164u);
                    this.defaultTheme = null;
                }
            }

            public virtual int Count
            {
                get
                {
                    lock (this.theme.themeLock)
                    {
                        // The count is fixed at 25 and does not depend on the native data.
                        // MoveNext uses the same bound, so the two must change together.
                        return 25;
                    }
                }
            }

            /// <summary>
            /// Clears the property collection.
            /// </summary>
            public virtual void Clear()
            {
                lock (this.theme.themeLock)
                {
                    // This resets the theme by copying the freshly constructed default over the
                    // shared native theme. It changes the theme in place for every holder of this
                    // Theme.
                    Module1.AssignTheme(
                        this.pTheme,
                        this.defaultTheme
                    );
                }
            }

            public IEnumerator<IThemeProperty> GetEnumerator()
            {
                lock (this.theme.themeLock)
                {
                    // Each call returns a new iterator positioned before the first item. The lock
                    // only covers creating it, not the iteration that follows.
                    return new PropertyIterator(
                        this.theme
                    );
                }
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                lock (this.theme.themeLock)
                {
                    return this.GetEnumerator();
                }
            }

            protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
            {
                // Nothing frees the native default theme when disposing is false, and there is no
                // finalizer, so it is released only through an explicit Dispose.
                if (disposing)
                {
                    ReleaseDefaultTheme();
                }
            }

            public void Dispose()
            {
                this.Dispose(true);
                // This is called even though no finalizer is declared. It keeps the pattern
                // consistent for any subclass that adds one.
                System.GC.SuppressFinalize(this);
            }

            #region NDCFix

            public partial class PropertyIterator
                : IThemePropertyIterator
            {
                private Theme theme;
                private CInternetTheme* pTheme;
                private int index;

                public PropertyIterator(
                    Theme owner
                )
                {
                    this.theme = owner;
                    this.pTheme = owner.theme;
                    // Starting at -1 means the first MoveNext moves to index 0, as IEnumerator
                    // requires.
                    index = -1;
                }

                private void Release()
                {
                }

                object IEnumerator.Current
                {
                    get
                    {
                        lock (this.theme.themeLock)
                        {
                            // Current is only read under the theme lock here, and themeLock is a
                            // plain Monitor, which can be re-entered on the same thread, so
                            // Current can take the lock again without deadlocking.
                            return Current;
                        }
                    }
                }

                public virtual bool MoveNext()
                {
                    lock (this.theme.themeLock)
                    {
                        // The index keeps growing on each call past the end, so MoveNext keeps
                        // returning false. For example, after 25 successful calls the index is 25
                        // and every later call returns false.
                        int newIndex = (index + 1);
                        index = newIndex;
                        return newIndex < 25;
                    }
                }

                public virtual void Reset()
                {
                    lock (this.theme.themeLock)
                    {
                        // Reset returns the iterator to its start state, so the next MoveNext
                        // yields index 0 again.
                        index = -1;
                    }
                }

                protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
                {
                    if (disposing)
                    {
                        Release();
                    }
                }

                public void Dispose()
                {
                    this.Dispose(true);
                    System.GC.SuppressFinalize(this);
                }
            }

            #endregion // NDCFix
        }
    }
}
