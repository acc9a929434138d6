/*
 * A hat item that can also be released onto a character's head.
 */
namespace Core.Enitites {
	public class IOHat : IOSimple
	{
		public IOHat() {}

		public override void Init() {
            base.Init();
			id = ID.HAT;
			onReleaseFilter.AddInteractors(ID.CHARACTER_HEAD);
		}
	}
}
