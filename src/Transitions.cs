/*
 * Static coroutine helpers that animate a UI object's scale, z rotation, local position or colour;
 * the caller runs them with StartCoroutine. Each one adds Time.deltaTime * speed to a progress
 * value i every frame, eases it with Mathf.SmoothStep, applies the interpolated value and then
 * yields null until i reaches 1. A run therefore lasts about 1/speed seconds. The composite
 * helpers yield other helpers in sequence, and Unity runs each nested enumerator to completion
 * before the next one starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class Transitions : MonoBehaviour {

  #region ScaleLerps
  /// <summary>
  /// Only x and y are interpolated. The two-argument Vector3 constructor sets the z scale to 0 on
  /// every frame.
  /// </summary>
  public static IEnumerator ScaleLerp(GameObject obj, float startScale, float endScale, float speed = 5f) {

    RectTransform thisRect = obj.GetComponent<RectTransform>();
    float i = 0f;

    while (i < 1.0f) {

      // At speed 5 and 60 fps, i grows by about 0.083 per frame, so the run takes about 12 frames
      // (0.2 s). The last step can push i past 1, but SmoothStep clamps it, so the scale ends
      // exactly at endScale. If speed is 0 or negative, i never reaches 1 and the loop never ends.
      i += (Time.deltaTime * speed);
      thisRect.localScale = Vector3.Lerp(new Vector3(startScale, startScale), new Vector3(endScale, endScale), Mathf.SmoothStep(0, 1, i));
      yield return null;
    }

  }

  /// <summary>
  /// Each repeat grows from startScale to endScale and back again, so the object finishes at
  /// startScale. A numOfRepeats of 0 or less leaves the scale untouched.
  /// </summary>
  public static IEnumerator RepeatScaleLerp(GameObject obj, float startScale, float endScale, float speed, int numOfRepeats) {

    RectTransform thisRect = obj.GetComponent<RectTransform>();

    for (int j = 0; j < numOfRepeats; j++) {

      float i = 0f;

      while (i < 1.0f) {

        i += (Time.deltaTime * speed);
        thisRect.localScale = Vector3.Lerp(new Vector3(startScale, startScale), new Vector3(endScale, endScale), Mathf.SmoothStep(0, 1, i));
        yield return null;
      }

      // Resetting i gives the return leg its own full pass from 0 to 1.
      i = 0f;

      while (i < 1.0f) {

        i += (Time.deltaTime * speed);
        thisRect.localScale = Vector3.Lerp(new Vector3(endScale, endScale), new Vector3(startScale, startScale), Mathf.SmoothStep(0, 1, i));
        yield return null;
      }
    }

  }

  #endregion

  #region RotateLerps

  /// <summary>
  /// Only the z angle is driven, and x and y are forced to 0. LerpAngle takes the shorter way
  /// round, so going from 350 to 10 turns 20 degrees forward rather than 340 back.
  /// </summary>
  public static IEnumerator RotateLerp(GameObject obj, float startRotation, float endRotation, float speed = 5f) {

    RectTransform thisRect = obj.GetComponent<RectTransform>();
    float i = 0f;

    while (i < 1.0f) {

      i += (Time.deltaTime * speed);
      float angle = Mathf.LerpAngle(startRotation, endRotation, Mathf.SmoothStep(0, 1, i));

      thisRect.localEulerAngles = new Vector3(0f, 0f, angle);
      yield return null;
    }
  }

  /// <summary>
  /// Passing through 0 forces the long way when the short way crosses 180. For example, 170 to -170
  /// sweeps 340 degrees instead of 20. Halving the speed makes each leg last 2/speed, so speed 5
  /// gives about 0.8 s in total.
  /// </summary>
  public static IEnumerator RotateLerpThroughZero(GameObject obj, float startRotation, float endRotation, float speed = 5f) {

    float halfSpeed = speed / 2f;
    yield return RotateLerp(obj, startRotation, 0f, halfSpeed);
    yield return RotateLerp(obj, 0f, endRotation, halfSpeed);

  }

  #endregion

  #region MoveLerps

  /// <summary>
  /// The start position is read once, when the coroutine first runs. The target z is 0.
  /// </summary>
  public static IEnumerator MoveObject(GameObject obj, float endPosX, float endPosY, float speed = 5f) {

    RectTransform thisRectTransform = obj.GetComponent<RectTransform>();
    Vector3 startPos = thisRectTransform.localPosition;
    Vector3 endPos = new Vector3(endPosX, endPosY);
    float i = 0.0f;

    while (i < 1.0f) {

      i += Time.deltaTime * speed;
      thisRectTransform.localPosition = Vector3.Lerp(startPos, endPos, Mathf.SmoothStep(0, 1, i));
      yield return null;
    }
  }

  #endregion

  #region TextFades

  /// <summary>
  /// The alpha jumps to startAlpha on the first frame instead of starting from the current alpha.
  /// The RGB values are read once and held constant.
  /// </summary>
  public static IEnumerator FadeTextMeshLerp(GameObject obj, float startAlpha, float finalAlpha, float speed = 5f) {

    float i = 0f;
    TextMeshProUGUI thisText = obj.GetComponent<TextMeshProUGUI>();
    Color startColor = thisText.color;
    startColor.a = startAlpha;
    Color finalColor = new Color(startColor.r, startColor.g, startColor.b, finalAlpha);

    while (i < 1.0f) {
      i += Time.deltaTime * speed;
      thisText.color = Color.Lerp(startColor, finalColor, Mathf.SmoothStep(0, 1, i));
      yield return null;
    }
  }

  /// <summary>
  /// Unlike MoveObject, the caller supplies the start position, so the object jumps to startPos on
  /// the first frame.
  /// </summary>
  public static IEnumerator MoveObjectByVector(GameObject obj, Vector3 startPos, Vector3 endPos, float speed = 5f) {

    RectTransform thisRectTransform = obj.GetComponent<RectTransform>();
    float i = 0.0f;

    while (i < 1.0f) {

      i += Time.deltaTime * speed;
      thisRectTransform.localPosition = Vector3.Lerp(startPos, endPos, Mathf.SmoothStep(0, 1, i));
      yield return null;
    }
  }

  public static IEnumerator FadeImageLerp(GameObject obj, float startAlpha, float finalAlpha, float speed = 5f) {

    float i = 0f;
    Image thisImage = obj.GetComponent<Image>();
    Color startColor = thisImage.color;
    startColor.a = startAlpha;
    Color finalColor = new Color(startColor.r, startColor.g, startColor.b, finalAlpha);

    while (i < 1.0f) {
      i += Time.deltaTime * speed;
      thisImage.color = Color.Lerp(startColor, finalColor, Mathf.SmoothStep(0, 1, i));
      yield return null;
    }
  }

  /// <summary>
  /// This works on an Outline's effectColor rather than a graphic's colour.
  /// </summary>
  public static IEnumerator FadeOutlineLerp(Outline outline, float startAlpha, float finalAlpha, float speed = 5f) {

    float i = 0f;
    Color startColor = outline.effectColor;
    startColor.a = startAlpha;
    Color finalColor = new Color(startColor.r, startColor.g, startColor.b, finalAlpha);

    while (i < 1.0f) {
      i += Time.deltaTime * speed;
      outline.effectColor = Color.Lerp(startColor, finalColor, Mathf.SmoothStep(0, 1, i));
      yield return null;
    }
  }

  /// <summary>
  /// All four channels run between the two given colours, and the component's current colour is
  /// ignored.
  /// </summary>
  public static IEnumerator ImageColorLerp(GameObject obj, Color startColor, Color finalColor, float speed = 5f) {

    Image thisImage = obj.GetComponent<Image>();
    float i = 0f;

    while (i < 1.0f) {
      i += Time.deltaTime * speed;
      thisImage.color = Color.Lerp(startColor, finalColor, Mathf.SmoothStep(0, 1, i));
      yield return null;
    }
  }

  public static IEnumerator TextColorLerp(GameObject obj, Color startColor, Color finalColor, float speed = 5f) {

    TextMeshProUGUI thisText = obj.GetComponent<TextMeshProUGUI>();
    float i = 0f;

    while (i < 1.0f) {
      i += Time.deltaTime * speed;
      thisText.color = Color.Lerp(startColor, finalColor, Mathf.SmoothStep(0, 1, i));
      yield return null;
    }
  }

  public static IEnumerator OutlineColorLerp(Outline outline, Color startColor, Color finalColor, float speed = 5f) {

    float i = 0f;

    while (i < 1.0f) {
      i += Time.deltaTime * speed;
      outline.effectColor = Color.Lerp(startColor, finalColor, Mathf.SmoothStep(0, 1, i));
      yield return null;
    }
  }

  public static IEnumerator FadeTextLerp(GameObject obj, float startAlpha, float finalAlpha, float speed = 5f) {

    float i = 0f;
    TextMeshProUGUI thisText = obj.GetComponent<TextMeshProUGUI>();
    Color startColor = thisText.color;
    startColor.a = startAlpha;
    Color finalColor = new Color(startColor.r, startColor.g, startColor.b, finalAlpha);

    while (i < 1.0f) {
      i += Time.deltaTime * speed;
      thisText.color = Color.Lerp(startColor, finalColor, Mathf.SmoothStep(0, 1, i));
      yield return null;
    }
  }

  public static IEnumerator FadeBasicTextLerp(GameObject obj, float startAlpha, float finalAlpha, float speed = 5f) {

    float i = 0f;
    Text thisText = obj.GetComponent<Text>();
    Color startColor = thisText.color;
    startColor.a = startAlpha;
    Color finalColor = new Color(startColor.r, startColor.g, startColor.b, finalAlpha);

    while (i < 1.0f) {
      i += Time.deltaTime * speed;
      thisText.color = Color.Lerp(startColor, finalColor, Mathf.SmoothStep(0, 1, i));
      yield return null;
    }
  }
  #endregion

  #region Vfx

  /// <summary>
  /// There are four legs of about 1/speed each, so speed 8 takes about 0.5 s. With start 0 and end
  /// 10 the angle goes 0 → 10 → -10 → 10 → 0.
  /// </summary>
  public static IEnumerator ShakeLerp(GameObject obj, float startRotation, float endRotation, float speed = 8f) {

    yield return RotateLerp(obj, startRotation, endRotation, speed);
    yield return RotateLerp(obj, endRotation, -endRotation, speed);
    yield return RotateLerp(obj, -endRotation, endRotation, speed);
    yield return RotateLerp(obj, endRotation, startRotation, speed);
  }

  #endregion
}
