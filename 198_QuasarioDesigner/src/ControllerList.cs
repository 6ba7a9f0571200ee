/*
 * A typed list of ControllerLocation entries on CollectionBase's inner List; ApplicationSettings
 * reads one from the "UserControllers" setting and copies new names into Controls.ControllerList.
 */
using System.Collections;
using System.Collections.Generic;

namespace Quasario.Designer
{
    public class ControllerList : CollectionBase
    {
        public void Add(ControllerLocation item)
        {
            List.Add(item);
        }

        public void Remove(ControllerLocation item)
        {
            List.Remove(item);
        }

        public ControllerLocation this[int index]
        {
            get
            {
                lock (this)
                {
                    // An index out of range throws from the inner list.
                    return (ControllerLocation)List[index];
                }
            }
        }
    }
}
