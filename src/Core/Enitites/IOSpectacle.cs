/*
 * A spectacle item that can also be released onto a character's eyes.
 */
namespace Core.Enitites {
	public class IOSpectacle : IOSimple
	{
		public IOSpectacle() {}
		
		public override void Init() {
            base.Init();
			id = ID.SPECTACLE;
			onReleaseFilter.AddInteractors(ID.CHARACTER_EYES);
		}
	}
}
