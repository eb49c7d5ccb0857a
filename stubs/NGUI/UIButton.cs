// Stand-in for NGUI (UIButton): not the UI toolkit; the game only binds it and listens through UIEventListener.
using UnityEngine;

public class UIButton : MonoBehaviour
{
}
