/*
 * Marks whether something is killable with a green or red image, or hides both.
 */
using UnityEngine;

namespace Zalvevex.Combat
{
    public class TutorialIndicatorBehaviour : MonoBehaviour
    {

        public GameObject _imageGreen;
        public GameObject _imageRed;

        /// <summary>
        /// When setKillable is false, both images are hidden whatever isKillable says; otherwise
        /// exactly one shows, green when isKillable is true and red when it is false.
        /// </summary>
        public void SetIndicator(bool setKillable, bool isKillable)
        {
            if(!setKillable)
            {
                Hide();
                return;
            }
            
            _imageGreen.SetActive(isKillable);
            _imageRed.SetActive(!isKillable);
        }
        
        private void Hide()
        {
            _imageGreen.SetActive(false);
            _imageRed.SetActive(false);   
        }
    }
}
