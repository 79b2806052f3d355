namespace Infragistics.Win.UltraWinToolbars
{
	using System;
	using System.Collections.Generic;
    using System.ComponentModel;


    /// <summary>
    /// A class used to uniquely identity a <see cref="ToolBase"/> class.
    /// </summary>
    /// <remarks>
    /// <para class="body">Because we need to be able to manually load tool types that no longer exist at 
    /// runtime, we can't use a regular <see cref="Type"/> to identify a given tool type.  In the deserialization 
    /// code, we get a typename as a string.  If we can find the <see cref="Type"/> for that string, we store just 
    /// that type.  But, if the type can't be loaded, we only have the string.  So, we store that instead.</para>
    /// </remarks>
    internal sealed class ToolTypeID
    {
        private static List<ToolTypeID> toolTypes = null;
        
        private string typeAsString = null;
        
        private System.Type type = null;
        
        private int index;

        private ToolTypeID(System.Type type, int index)
        {
            this.type = type;
            this.index = index;
        }

        private ToolTypeID(string typeAsString, int index)
        {
            this.typeAsString = typeAsString;
            this.index = index;
        }

        internal static ToolTypeID GetToolTypeIDFromString(string typeAsString)
        {
            // Callers must not pass null, because Equals is called on it. Matching uses each
            // entry's ToString, so a name-only entry and a type-backed entry with the same text
            // are treated as one identity.
            lock (typeof(ToolTypeID))
            {
                for (int i = 0; i < ToolTypeID.ToolTypes.Count; i++)
                {
                    if (typeAsString.Equals(ToolTypeID.ToolTypes[i].ToString()))
                    {
                        return ToolTypeID.ToolTypes[i];
                    }
                }
                // An identity's index always equals its position in the list, because entries are
                // only appended. After the 15 built-in kinds (indices 0 to 14), the first new name
                // gets 15.
                ToolTypeID ttid = new ToolTypeID(typeAsString, ToolTypeID.ToolTypes.Count);
                ToolTypeID.ToolTypes.Add(ttid);
                return ttid;
            }
        }

        internal static ToolTypeID GetToolTypeIDFromType(System.Type type)
        {
            if (type == null)
                return null;
            bool toolTypeLookedUpAsString = false; // a flag to avoid calling ToString on type uneccessarily
            // Locking on the type object serialises lookups and additions, so two threads cannot
            // append the same kind under different indices.
            lock (typeof(ToolTypeID))
            {
                for (int i = 0; i < ToolTypeID.ToolTypes.Count; i++)
                {
                    ToolTypeID ttid = ToolTypeID.ToolTypes[i];
                    if (ttid.Type == type)
                    {
                        return ttid;
                    }

                    if (ttid.Type == null)
                    {
                        // One name-only entry is enough to require the slower name-based second
                        // pass below.
                        toolTypeLookedUpAsString = true; // if a toolTypeID has been stored as a string but not a type, it means we need to consider the types as strings when comparing.
                    }                    
                }

                // second check.  We have to do this b/c the first loop will handle most cases and not have to call the ToString off the type           
                string typeAsString = null;
                if (toolTypeLookedUpAsString)
                {
                    // ToString is called here only, so lookups that find a type match in the first
                    // loop never pay for it.
                    typeAsString = type.ToString();
                    //Now we have found an id that stored the type as a string earlier, we need to promote it to the list so that the 
                    //fast comparison (type.Equals) will work from now on.
                    for (int i = 0; i < ToolTypeID.ToolTypes.Count; i++)
                    {
                        ToolTypeID ttid = ToolTypeID.ToolTypes[i];

                        // The entry keeps its index when it gains a type. Any ID already saved
                        // under the name therefore still refers to the same kind.
                        if (ttid.Type == null && typeAsString.Equals(ttid.ToString()))
                        {
                            // From now on the first loop finds this entry by type equality, and
                            // the name pass is skipped for it.
                            ttid.InternalSetType(type);
                            return ttid;
                        }
                        
                    }
                }
                ToolTypeID newTypeID = new ToolTypeID(type, ToolTypeID.ToolTypes.Count);
                if (typeAsString != null)
                {
                    // The computed name is kept only when the second pass ran. ToString then
                    // returns that stored name rather than recomputing it from the type.
                    newTypeID.InternalSetTypeAsString(typeAsString);
                }
                ToolTypeID.ToolTypes.Add(newTypeID);
                return newTypeID;
            }
        }

        /// <summary>
        /// an array of all known tool types.
        /// </summary>
        private static List<ToolTypeID> ToolTypes
        {
            get
            {
                // The list is only touched inside the locks in the two lookup methods, so this
                // lazy creation runs under the lock.
                if (ToolTypeID.toolTypes == null)
                {
                    ToolTypeID.toolTypes = new List<ToolTypeID>(20);

                    // Be sure to update this anytime a tool type is added.
                    int count = 0;
                    // The order here fixes the built-in indices (ButtonTool is 0, ProgressBarTool
                    // is 14). Inserting or reordering entries changes the index of every kind that
                    // follows.
                    ToolTypeID.toolTypes.Add(new ToolTypeID(typeof(ButtonTool),count++));
                    ToolTypeID.toolTypes.Add(new ToolTypeID(typeof(ComboBoxTool), count++));
                    ToolTypeID.toolTypes.Add(new ToolTypeID(typeof(ControlContainerTool), count++));
                    ToolTypeID.toolTypes.Add(new ToolTypeID(typeof(FontListTool), count++));
                    ToolTypeID.toolTypes.Add(new ToolTypeID(typeof(LabelTool), count++));
                    ToolTypeID.toolTypes.Add(new ToolTypeID(typeof(ListTool), count++));
                    ToolTypeID.toolTypes.Add(new ToolTypeID(typeof(MdiWindowListTool), count++));
                    ToolTypeID.toolTypes.Add(new ToolTypeID(typeof(PopupColorPickerTool), count++));
                    ToolTypeID.toolTypes.Add(new ToolTypeID(typeof(PopupControlContainerTool), count++));
                    ToolTypeID.toolTypes.Add(new ToolTypeID(typeof(PopupMenuTool), count++));
                    ToolTypeID.toolTypes.Add(new ToolTypeID(typeof(StateButtonTool), count++));
                    ToolTypeID.toolTypes.Add(new ToolTypeID(typeof(TextBoxTool), count++));
                    ToolTypeID.toolTypes.Add(new ToolTypeID(typeof(TaskPaneTool), count++));
                    ToolTypeID.toolTypes.Add(new ToolTypeID(typeof(MaskedEditTool), count++));
                    ToolTypeID.toolTypes.Add(new ToolTypeID(typeof(ProgressBarTool), count++));
                }
                return ToolTypeID.toolTypes;
            }
        }

        internal int Index
        {
            get
            {
                return this.index;
            }            
        }

        internal System.Type Type
        {
            get
            {
                return this.type;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void InternalSetType(System.Type type)
        {
            this.type = type;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void InternalSetTypeAsString(string typeAsString)
        {
            this.typeAsString = typeAsString;
        }

        public override string ToString()
        {
            // A name-only entry has no type, so its name must be returned. Every construction path
            // sets either the name or a non-null type.
            if (this.typeAsString != null)
                return this.typeAsString;
            return this.type.ToString();
        }
    }
}
