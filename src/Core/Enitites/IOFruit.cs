/*
 * An object whose Init only sets the fruit id.
 */
using UnityEngine;

namespace Core.Enitites
{
	public class IOFruit : IObject
	{
		public override void Init()
		{
			id = ID.FRUIT;
		}
	}
}
