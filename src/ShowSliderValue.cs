using UnityEngine;
using UnityEngine.UI;

// Attach this script to the text you want to be updated in accordance with the slider's value
[RequireComponent(typeof(Text))]
public class ShowSliderValue : MonoBehaviour
{

  // Call this from the OnValueChanged of the UI Slider
  public void UpdateLabel(float value)
  {
    // Expects a slider from 0 to 1: a value of 0.456 shows as 46%.
    Text valueText = GetComponent<Text>();
    if (valueText != null)
    {
      // Round our value to the nearest int (0 to 100)
      valueText.text = Mathf.RoundToInt(value * 100) + "%";
    }
  }
}
