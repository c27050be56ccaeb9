// Stand-in for UnityEngine.UI's Image and Button: they keep what the scripts set and draw nothing.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public float fillAmount = 1;
    }

    public class Button : Behaviour { }
}
