/*
 * Quits the running application when its Quit method is called.
 */
using UnityEngine;

public class Menu_Quit : MonoBehaviour
{
    public void Quit()
    {
        Application.Quit();
    }
}
