// Stand-in for OneP's SingletonMono helper: a MonoBehaviour whose static instance is the live
// component of type T (the one made last).
namespace OneP.Samples
{
	public class SingletonMono<T> : UnityEngine.MonoBehaviour where T : UnityEngine.MonoBehaviour
	{
		public static T instance;
		public static T Instance { get { return instance; } }

		protected SingletonMono ()
		{
			instance = (T)(object)this;
		}
	}
}
