/*
 * Binds a managed Theme to a native CInternetTheme reached through a pointer, and loads and saves
 * it as a row of the Themes table through RecordTable. Every read or write of the native struct
 * happens under themeLock, and the nested property collection and its iterator take that same lock
 * through their owning theme. Save stamps the audit fields and writes the whole theme as XML,
 * Delete and Restore only change the deleted fields before calling Save, and Reload overwrites the
 * struct from the stored XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelviTix
{
    /// <summary>
    /// A theme is stored on its own: its row in Themes, whose Body is the theme's XML. Its
    /// properties are the 25 of the native theme (Module1.ThemePropertyNames).
    /// </summary>
    unsafe partial class Theme
    {
        /// <summary>
        /// Table name used by every load, save and id query in this file.
        /// </summary>
        private const string Table = "Themes";

        /// <summary>
        /// A new theme with empty properties, stored once saved.
        /// </summary>
        public Theme(IContext context)
            : this(context, Module1.ConstructTheme((CInternetTheme*)Module1.@new(164u)))
        {
        }

        /// <summary>
        /// The stored theme with that id; not loaded when there is none.
        /// </summary>
        internal Theme(Context context, int id)
            : this(context)
        {
            // The id has to be set before Reload, which looks the row up by it; with no row the
            // theme keeps the empty properties of the chained constructor and isLoaded is false.
            this.theme->Id = id;
            this.isLoaded = Reload();
        }

        public static IDictionary<int, ITheme> GetAllThemes(IContext context)
        {
            // Each listed id is loaded separately through GetTheme; ToDictionary throws if the
            // same id comes back twice.
            return RecordTable.Ids(Persistent_.Database, Table, null).ToDictionary(id => id, id => GetTheme(context, id));
        }

        public virtual DateTime CreatedAt
        {
            get
            {
                // Sharing the lock with Save and Reload means a date is never read while Stamp or
                // ThemeFromXml is writing it.
                lock (this.themeLock)
                {
                    return this.theme->CreatedAt;
                }
            }
        }

        public virtual bool Delete()
        {
            // A soft delete: the row is saved again with the deleted fields set, and because
            // SetDeleted ends in Save, any unsaved edits to name, description or properties are
            // written with it.
            return SetDeleted(true);
        }

        public virtual DateTime DeletedAt
        {
            get
            {
                lock (this.themeLock)
                {
                    return this.theme->DeletedAt;
                }
            }
        }

        public virtual bool Reload()
        {
            lock (this.themeLock)
            {
                System.Xml.Linq.XElement stored = RecordTable.Load(Persistent_.Database, Table, null, this.theme->Id);
                // Returning before ThemeFromXml leaves the in-memory theme exactly as it was.
                if (stored == null)
                    return false;
                Module1.ThemeFromXml(this.theme, stored);
                return true;
            }
        }

        public virtual bool Restore()
        {
            return SetDeleted(false);
        }

        public virtual bool Save()
        {
            lock (this.themeLock)
            {
                CInternetTheme* t = this.theme;
                // Stamp receives the id and audit fields by reference, so whatever it assigns
                // lands in the native struct before the row is written; the delegate lets it draw
                // the table's next id.
                RecordModel.Stamp(ref t->Id, ref t->CreatedBy, ref t->CreatedAt, ref t->UpdatedBy, ref t->UpdatedAt, context.UserId, () => RecordTable.NextId(Persistent_.Database, Table));
                // One row holds the audit and deleted fields plus the XML serialized from the
                // current native state.
                RecordTable.Save(Persistent_.Database, Table, null, t->Id, t->CreatedBy, t->CreatedAt, t->UpdatedBy, t->UpdatedAt, t->IsDeleted, t->DeletedBy, t->DeletedAt, Module1.ThemeToXml(t).ToString());
                // True whenever RecordTable.Save returns without throwing.
                return true;
            }
        }

        private bool SetDeleted(bool deleted)
        {
            lock (this.themeLock)
            {
                // Save is called while themeLock is still held, which works because C# locks are
                // re-entrant on the same thread.
                RecordModel.SetDeleted(ref this.theme->IsDeleted, ref this.theme->DeletedBy, ref this.theme->DeletedAt, deleted, context.UserId);
                return Save();
            }
        }

        public virtual DateTime UpdatedAt
        {
            get
            {
                lock (this.themeLock)
                {
                    return this.theme->UpdatedAt;
                }
            }
        }

        public virtual string Description
        {
            get
            {
                lock (this.themeLock)
                {
                    // The string lives inside the native struct and AtlString works through the
                    // field's address, so the lock covers the whole conversion.
                    return ATL.AtlString.Get(&this.theme->Description);
                }
            }
            set
            {
                lock (this.themeLock)
                {
                    ATL.AtlString.Set(&this.theme->Description, value);
                }
            }
        }

        public virtual string Name
        {
            get
            {
                lock (this.themeLock)
                {
                    return ATL.AtlString.Get(&this.theme->Name);
                }
            }
            set
            {
                lock (this.themeLock)
                {
                    ATL.AtlString.Set(&this.theme->Name, value);
                }
            }
        }

        /// <summary>
        /// The theme's properties are its 25 fixed ones: Create and Remove set one of them and
        /// reset it to its default, and know no other name. The defaults (the default theme) are
        /// what a property without a value of its own inherits.
        /// </summary>
        partial class PropertyCollection
        {
            partial class PropertyIterator
            {
                public IThemeProperty Current
                {
                    get
                    {
                        lock (this.theme.themeLock)
                        {
                            // A new Property is built on every read from the current native value,
                            // so two reads can differ if the theme changed in between.
                            return new Property(Module1.ThemePropertyNames[index], Module1.GetThemeProperty(this.pTheme, index));
                        }
                    }
                }
            }

            public virtual bool Contains(string name)
            {
                // Only checks the name against the fixed property names, so it is true even when
                // that property's value is empty.
                return Module1.GetThemePropertyIndex(name) >= 0;
            }

            /// <summary>
            /// Null for a name that is not one of the theme's properties.
            /// </summary>
            public virtual IThemeProperty Create(string name, string value)
            {
                lock (this.theme.themeLock)
                {
                    int index = Module1.GetThemePropertyIndex(name);
                    if (index < 0)
                        return null;
                    Module1.SetThemeProperty(this.pTheme, index, value);
                    // The returned Property carries the value as passed in, not as read back from
                    // the struct.
                    return new Property(Module1.ThemePropertyNames[index], value);
                }
            }

            public virtual IEnumerable<IThemeProperty> GetResolvedCascadingValues()
            {
                lock (this.theme.themeLock)
                {
                    // Only inherited entries are collected: own value "" with a non-empty default
                    // gives one entry with IsInherited set, while a non-empty own value or two
                    // empty values give none.
                    List<IThemeProperty> inherited = new List<IThemeProperty>();
                    for (int index = 0; index < CInternetTheme.PropertyCount; index++)
                    {
                        string value = Module1.GetThemeProperty(this.defaultTheme, index);
                        if (Module1.GetThemeProperty(this.pTheme, index).Length == 0 && value.Length > 0)
                            inherited.Add(new Property(Module1.ThemePropertyNames[index], value) { IsInherited = true });
                    }
                    // Built under the lock and returned whole, so callers iterate a snapshot.
                    return inherited;
                }
            }

            public virtual bool Remove(string name)
            {
                lock (this.theme.themeLock)
                {
                    // Copies the default theme's value into this theme's slot; that value then
                    // counts as the theme's own, so GetResolvedCascadingValues no longer lists it
                    // when the default is non-empty.
                    return Module1.SetThemeProperty(this.pTheme, name, Module1.GetThemeProperty(this.defaultTheme, name));
                }
            }

            /// <summary>
            /// Null for a name that is not one of the theme's properties; setting one is ignored.
            /// </summary>
            public virtual string this[string name]
            {
                get
                {
                    lock (this.theme.themeLock)
                    {
                        return Module1.GetThemeProperty(this.pTheme, name);
                    }
                }
                set
                {
                    lock (this.theme.themeLock)
                    {
                        Module1.SetThemeProperty(this.pTheme, name, value);
                    }
                }
            }
        }
    }
}
