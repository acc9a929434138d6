using UnityEngine;

namespace Core.Enitites
{
	public class IOFruit : IObject
	{
		/// <summary>
		/// Sets id 4 and adds no release interactors.
		/// </summary>
		public override void Init()
		{
			id = 4;
		}
	}
}
