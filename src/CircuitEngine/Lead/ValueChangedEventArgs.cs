/*
 * Carries the ID of a changed component plus an optional list of entries, each holding a key, an
 * old value and a new value.
 */
using System;
using System.Collections.Generic;


namespace TellaTor
{
    public class ValueChangedEventArgs : EventArgs
    {
        public ValueChangedEventArgs(string id)
        {
            this.ComponentId = id;
        }
        public string ComponentId;

        /// <summary>
        /// The constructor does not set this, so it stays null until a caller assigns a list.
        /// </summary>
        public List<ParamObject> mList;

        public class ParamObject
        {
            public ParamObject(string key, object old_value, object new_value)
            {
                this.ParamKey = key;
                this.OldValue = old_value;
                this.NewValue = new_value;
            }
            public object OldValue { get; set; }
            public object NewValue { get; set; }
            public string ParamKey { get; set; }
        }

    }

}
