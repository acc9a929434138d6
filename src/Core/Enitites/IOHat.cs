namespace Core.Enitites {
	public class IOHat : IOSimple
	{
		public IOHat() {}

		public override void Init() {
            base.Init();
			// Hats are released onto interactor 102, the id IEHead takes.
			id = 10;
			onReleaseFilter.AddInteractors(new int[]{ 102 });
		}
	}
}
