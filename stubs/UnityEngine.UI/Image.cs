// Stand-in for Unity UI's Image: only its fill, kept between 0 and 1.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        [SerializeField]
        float m_FillAmount = 1f;

        public float fillAmount
        {
            get { return m_FillAmount; }
            set { m_FillAmount = Mathf.Clamp(value, 0f, 1f); }
        }
    }
}
