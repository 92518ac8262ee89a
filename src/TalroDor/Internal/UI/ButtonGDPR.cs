namespace TalroDor.Internal.UI
{
    using UnityEngine;

    /// <summary>
    /// A top-left grid element whose click and lifecycle handlers do nothing.
    /// </summary>
    public class ButtonGDPR : GridTopLeftElement
    {
        void Start()
        {
        }
        private void OnEnable()
        {
            
        }

        public void OnClicked()
        {
        }
    }
}
