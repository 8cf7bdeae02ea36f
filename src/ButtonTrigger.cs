/*
 * Drives an Animator from pointer input: pressing sets the "pressed" bool and fires "press", and
 * leaving the element clears it and fires "release".
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonTrigger : EventTrigger {
    public Animator anim;

    private void Start () {
        // Replaces any value assigned in the Inspector with this GameObject's Animator.
        anim = GetComponent<Animator> ();
    }

    public void SetTrigger (string trigger) {
        // Only "press" sets the bool; any other name clears it.
        if (trigger == "press") {
            anim.SetBool ("pressed", true);
        } else {
            anim.SetBool ("pressed", false);
        }

        anim.SetTrigger (trigger);
    }

    public override void OnPointerDown (PointerEventData data) {
        SetTrigger ("press");
    }
    public override void OnPointerExit (PointerEventData data) {
        SetTrigger ("release");
    }
}
