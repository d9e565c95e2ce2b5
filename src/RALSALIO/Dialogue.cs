/*
 * Provides a reusable info dialogue loaded from a Resources prefab and configured through
 * chainable setters that each return the same instance. A caller instantiates it, sets text,
 * buttons and callbacks, and may pause the game with PauseScene. Either button closes it, which
 * restores Time.timeScale to 1, deactivates it and destroys it a second later. Only after that
 * does the matching callback run.
 */
using UnityEngine;

using UnityEngine.UI;

namespace RALSALIO {
    public class Dialogue : MonoBehaviour
    {

        //STATIC CONSTANTS==========================
        public const string PREFAB_FULL_PATH = "InfoDialogue";

        //EDITORS=================================
        public Text descriptionText = null;
        public GameObject closeButton = null;
        public GameObject okayButton = null;
        public GameObject title = null;

        //============Delegates
        public delegate void OnClick();


        //============Events Handling
        public event OnClick onClickClose;
        /// <summary>
        /// Both events are also set by plain assignment in the SetOnClick methods, which replaces
        /// any handlers added earlier.
        /// </summary>
        public event OnClick onClickOkay;

        //============Clickable==========================

        /// <summary>
        /// Handler for clicked okay button. Invokes onClickedOkay Event 
        /// </summary>
        public void OnClickedOkay()
        {
            // Closing comes before the callback, so a handler that pauses again or opens another
            // dialogue is not undone by closeSelf.
            closeSelf();
            if(onClickOkay != null)
                onClickOkay();
        }

        /// <summary>
        /// Handler for clicked close. Invokes okay close, invokes closeSelf
        /// </summary>
        public void OnClickedClose()
        {
            closeSelf();
            if (onClickClose != null)
                onClickClose();
        }



        //==================Functions=====================================
        public void closeSelf()
        {
            // Resets the time scale to 1 whether or not this dialogue paused it.
            Time.timeScale = 1;
            gameObject.SetActive(false);
            Destroy(gameObject, 1f);
        }

        //========================Chainable Functions==========================
        public Dialogue SetDescription(string description)
        {
            descriptionText.text = description;
            return this;
        }


        public Dialogue SetOnClickOkay(OnClick _onClickOkay)
        {
            // A null argument is ignored and the current handler kept. A non-null one replaces
            // every existing subscriber.
            if (_onClickOkay != null)
                onClickOkay = _onClickOkay;
            return this;
        }

        public Dialogue SetOnClickClose(OnClick _actionClose)
        {
            if (_actionClose != null)
                onClickClose = _actionClose;
            return this;
        }

        public Dialogue SetTitleActive(bool isActive)
        {
            title.SetActive(isActive);
            return this;
        }


        public Dialogue SetOkayButtonActive(bool isActive)
        {
            okayButton.SetActive(isActive);
            return this;
        }


        public Dialogue SetCloseButtonActive(bool isActive)
        {
            closeButton.SetActive(isActive);
            return this;
        }

        public Dialogue PauseScene()
        {
            // Stops scaled time until closeSelf restores it. This also freezes
            // Time.deltaTime-based logic such as AdController's timed ads.
            Time.timeScale = 0;
            return this;
        }

        /// <summary>
        /// Instantiates the info dialogue.
        /// </summary>
        /// <returns>The info dialogue.</returns>
        public static Dialogue InstantiateInfoDialogue()
        {
            Dialogue dialoguePrefab = Resources.Load<GameObject>(PREFAB_FULL_PATH).GetComponent<Dialogue>();

            // The copy is placed at the world origin, and no parent is set here.
            Dialogue newInstance = GameObject.Instantiate(dialoguePrefab, Vector3.zero, Quaternion.identity);
            return newInstance;
        }
    }
}
