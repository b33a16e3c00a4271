/*
 * Groups bars into one building and keeps each member bar's building field pointing back at it.
 * Adding a bar sets that back-reference, and clearing unsets every back-reference before emptying
 * the list, so no bar is left pointing at a building that no longer lists it. The building also
 * keeps its model and a shared gene array allocated on request.
 */
using System;
using System.Collections.Generic;

namespace SODModel
{
    public class SODBuilding
    {
        private ValueType guid;
        List<SODBar> sodBars;
        private SODModelData sodModel;
        int[] sharedGeneString;

        public SODBuilding(SODModelData model, Guid aGuid)
        {
            guid = aGuid;
            sodModel = model;
            sodBars = new List<SODBar>();
        }
        public SODBuilding(SODModelData model)
        {
            guid = Guid.NewGuid();
            sodModel = model;
            sodBars = new List<SODBar>();
        }

        public void GUID(ValueType aGuid)
        {
            guid = aGuid;
        }
        public ValueType GUID()
        {
            return guid;
        }

        public SODModelData SODModel()
        {
            return sodModel;
        }

        public void RemoveSelfFromBars()
        {
            foreach (SODBar bar in sodBars)
            {
                bar.building = null;
            }
        }

        public void AddSelfToBars()
        {
            foreach (SODBar bar in sodBars)
            {
                bar.building = this;
            }
        }

        public void ClearBars()
        {
            RemoveSelfFromBars();
            sodBars.Clear();
        }

        /// <summary>
        /// A bar added twice is listed twice and counted twice by NofBars.
        /// </summary>
        public void AddSodBar(SODBar bar)
        {
            sodBars.Add(bar);
            bar.building = this;
        }

        public int NofBars()
        {
            return sodBars.Count;
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException for i outside 0 to NofBars() - 1.
        /// </summary>
        public SODBar Bar(int i)
        {
            return sodBars[i];
        }

        #region C++ methods
        public void InitialSharedGeneString(uint size)
        {
            // Replaces any earlier array with size zeros.
            sharedGeneString = new int[size];
        }

        #endregion
    }
}
