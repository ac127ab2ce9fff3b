/*
 * A Button that tints every Graphic under its transform, not just the target graphic.
 * DoStateTransition picks the colour for the current state, and ColorTween cross-fades each cached
 * child graphic to that colour.
 */
using UnityEngine.UI;
using UnityEngine;
public class MultiImageButton : Button
{
    private Graphic[] m_graphics;

    protected Graphic[] Graphics
    {
        get
        {
            if (m_graphics == null)
            {
                // Collected once on first access and then cached, so graphics added later are
                // never tinted.
                m_graphics = transform.GetComponentsInChildren<Graphic>();
            }
            return m_graphics;
        }
    }

    protected override void DoStateTransition(SelectionState state, bool instant)
    {
        Color tintColor;
        switch (state)
        {
            case SelectionState.Normal:
                tintColor = this.colors.normalColor;
                break;
            case SelectionState.Highlighted:
                tintColor = this.colors.highlightedColor;
                break;
            case SelectionState.Pressed:
                tintColor = this.colors.pressedColor;
                break;
            case SelectionState.Disabled:
                tintColor = this.colors.disabledColor;
                break;
            default:
                // Any state without its own case is tinted black.
                tintColor = Color.black;
                break;
        }

        // An inactive button skips the tint, although its colour has already been chosen.
        if (!this.gameObject.activeInHierarchy)
            return;

        switch (transition)
        {
            case Transition.ColorTint:
                ColorTween(tintColor * this.colors.colorMultiplier, instant);
                break;
            default:
                // Only ColorTint is handled; any other transition mode throws when the state
                // changes on an active button.
                throw new System.NotSupportedException();
        }
    }

    private void ColorTween(Color targetColor, bool instant)
    {
        if (targetGraphic == null)
            return;

        foreach (var item in Graphics)
            item.CrossFadeColor(targetColor, instant ? 0f : this.colors.fadeDuration, true, true);
    }
}
