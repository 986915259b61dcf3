/*
 * Hidden until SetEnabled(true). While enabled, each Update measures the real time since the
 * previous frame and adds that frame's rate to a running sum. It also tracks the longest frame.
 * Every updateInterval seconds it shows the average rate and the rate of the slowest frame, then
 * clears the totals.
 */
using TMPro;
using UnityEngine;

/// <summary>
/// Helper component to show FPS counter on screen
/// </summary>
[RequireComponent(typeof(TextMeshProUGUI))]
public class FPSCounter : MonoBehaviour
{
    public float updateInterval = 1.0f;

    private TextMeshProUGUI _label;
    private float accumultatedTime;
    private float maxTime;
    private int frames;
    private float timeLeft;
    private float timeStep;
    private float lastFrameTime;
    private bool _isEnabled;

    void Awake()
    {
        _label = GetComponent<TextMeshProUGUI>();
        _label.enabled = false;
    }

    private void Update()
    {
        if (!_isEnabled)
            return;

        timeStep = Time.realtimeSinceStartup - lastFrameTime;
        timeLeft -= timeStep;
        // Rates are scaled by timeScale, so at timeScale 1 a 0.02 s frame adds 50.
        accumultatedTime += Time.timeScale / timeStep;
        ++frames;

        if (timeStep > maxTime)
            maxTime = timeStep;

        if (timeLeft <= 0)
        {
            _label.SetText("FPS: {0}, Min: {1}", accumultatedTime / frames, Time.timeScale / maxTime);
            timeLeft = updateInterval;
            accumultatedTime = 0.0f;
            frames = 0;
            maxTime = 0;
        }

        lastFrameTime = Time.realtimeSinceStartup;
    }

    public void SetEnabled(bool value)
    {
        _isEnabled = value;
        _label.enabled = value;
    }
}
