namespace Core.Enitites {
	public class IOSpectacle : IOSimple
	{
		public IOSpectacle() {}
		
		public override void Init() {
            base.Init();
			id = 11;
			// Glasses are released onto interactor 103, the id IEEyes takes.
			onReleaseFilter.AddInteractors(new int[]{ 103 });
		}
	}
}
