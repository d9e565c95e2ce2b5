/*
 * On the first mouse press, starts the timer, starts the dish-washing game and hides this prompt;
 * isLock blocks repeat presses.
 */
using UnityEngine;

public class TapToContinue : MonoBehaviour
{
    public Timer timer;
    bool isLock = false;
    public DishWashingController dishwashingController;
    // Update is called once per frame


    void Update()
    {
        if (!isLock && Input.GetMouseButtonDown(0))
        {
            isLock = true;
            timer.startTimer();
            dishwashingController.OnClickPlay();
            gameObject.SetActive(false);
        }
    }
}
