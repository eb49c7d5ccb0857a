// Stand-in for Unity's engine (UnityEngine.Renderer): not the engine; just enough for the game's scripts to run.
namespace UnityEngine
{
	public class Renderer : Component
	{
		bool mIsVisible = true;

		public bool enabled = true;
		public int lightmapIndex = -1;
		public Vector4 lightmapScaleOffset = new Vector4(1f, 1f, 0f, 0f);

		// No cameras render here, so a run sets visibility; a change sends OnBecameVisible/OnBecameInvisible.
		public bool isVisible
		{
			get { return mIsVisible; }
			set
			{
				if (mIsVisible == value) return;
				mIsVisible = value;
				gameObject.SendMessage(value ? "OnBecameVisible" : "OnBecameInvisible", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
