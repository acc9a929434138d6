/*
 * A set of integer ids that an object accepts as interactors. Adding a duplicate or removing an
 * absent id has no effect, and IsMatch is a set lookup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


namespace Core
{
    public class IFilter
    {
        private HashSet<int> interactors = new HashSet<int>();

		public void Reset()
		{
			interactors.Clear ();
		}


        public void AddInteractors(params int[] ids)
        {
			foreach (var interactor in ids) {
				interactors.Add (interactor);
			}
        }

        public void RemoveInteractors(params int[] ids)
        {
			foreach (var interactor in ids)
			{
				interactors.Remove (interactor);
			}
        }


        /// <summary>
        /// Is the interactor meet the filter
        /// </summary>
        public bool IsMatch(int id)
        {
			return interactors.Contains (id);
        }

        /// <summary>
        /// True when no id has been added, and then IsMatch returns false for every id.
        /// </summary>
        public bool IsEmpty()
        {
			return interactors.Count == 0;
        }

    }
}
