/*
 * Turns the player's answer into a PeriodicTable.Element and plays the feedback for it. The answer
 * can be a tap on a periodic-table box, a multiple-choice option or a submitted text entry.
 * AnswerTransition compares that element with currentElement, updates the score counters and
 * yields the feedback coroutine for the current game format. Each feedback coroutine then does one
 * of three things: calls AutoPlay, shows the end screen once correctVal plus incorrectVal equals
 * numOfQuestions, or calls NewQuestion and sets up the input again. While an answer is being
 * shown, canClickButtons (tap formats) or canStartQuiz (text input) is held false, so further
 * clicks are ignored until the next question is ready. The file also drives the drifting
 * background elements and the end-of-level banner ad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using ArabicSupport;
using TMPro;
using UnityEngine.Purchasing;
using GoogleMobileAds.Api;

public partial class GameController : MonoBehaviour {

	/// <summary>
	/// With ads enabled, shows or hides an existing banner according to showAd, and does nothing if
	/// there is no banner. With ads disabled, any existing banner is destroyed instead.
	/// </summary>
	public void ShowBannerEndOfLevel(bool showAd) {
		if (enableAds) {
			if (bannerAdEndOfLevel != null) {
				if (showAd) {
					bannerAdEndOfLevel.Show();
				} else {
					bannerAdEndOfLevel.Hide();
				}
			}
		} else if (!enableAds && bannerAdEndOfLevel != null) {
			bannerAdEndOfLevel.Destroy();
		}
	}

	/// <summary>
	/// The shared flag must be set before the coroutines start. Each coroutine polls it every
	/// frame, and if it were still false the accelerate loop would exit at once with speed 0. On
	/// low-quality devices no elements move; only HideBackgroundElementSquareValues runs.
	/// </summary>
	public void MoveBackgroundElementsDown(bool isStart = false) {
		moveBackgroundElementsDown = true;
		HideBackgroundElementSquareValues(false, isStart);
		if (!isLowQualityDevice) {
			foreach (BackgroundElement el in backgroundElements) {
				StartCoroutine(MoveBackElementsDownMoreEfficiently(el));
			}
		}
	}

	/// <summary>
	/// Clearing the flag does not halt elements on the spot: each running coroutine leaves its
	/// accelerate loop and then slows to a stop over the following frames.
	/// </summary>
	public void StopMovingElementsDown() {
		moveBackgroundElementsDown = false;
		HideBackgroundElementSquareValues(true, false);
	}

	/// <summary>
	/// Speed starts as a whole number from 40 to 59, because the int overload of Random.Range
	/// excludes its upper bound. It then wanders by 0.1 per frame. Once the flag clears, speed
	/// falls by 1.2 per frame until it is 5 or less, so a speed of 50 needs 38 more frames ((50 -
	/// 5) / 1.2 = 37.5).
	/// </summary>
	IEnumerator MoveBackgroundElementsDown(GameObject obj) {
		float speed = Random.Range(40, 60);
		float speedChange = 0.1f;

		while (moveBackgroundElementsDown) {
			Vector3 newPos = obj.GetComponent<RectTransform>().localPosition;
			// An element that has drifted below -700 jumps to 700, so it loops from the bottom
			// back to the top.
			if (newPos.y < -700) {
				newPos.y = 700;
			}
			// When speed leaves the 40 to 60 band, the step's sign flips, and the next frames
			// carry it back inside, so speed oscillates instead of running away.
			if (speed < 40 || speed > 60) {
				speedChange *= -1f;
			}
			speed += speedChange;
			newPos.y -= speed * Time.deltaTime;
			obj.GetComponent<RectTransform>().localPosition = newPos;
			yield return null;
		}

		// This loop has no wrap check, so an element can come to rest below -700.
		while (speed > 5) {
			Vector3 newPos = obj.GetComponent<RectTransform>().localPosition;
			newPos.y -= speed * Time.deltaTime;
			obj.GetComponent<RectTransform>().localPosition = newPos;
			speed -= 1.2f;
			yield return null;
		}
	}

	/// <summary>
	/// The RectTransform is looked up once rather than every frame. Speed rises from 0 by 0.6 per
	/// frame, so it reaches the 50 cap after 84 frames (50 / 0.6 = 83.3). After the flag clears,
	/// speed drops by 1 per frame, so stopping from full speed takes 50 frames. Both loops keep the
	/// -700 to 700 wrap.
	/// </summary>
	IEnumerator MoveBackElementsDownMoreEfficiently(BackgroundElement backgroundElement) {
		RectTransform thisRectTransform = backgroundElement.gameObject.GetComponent<RectTransform>();
		Vector3 newPos = thisRectTransform.localPosition;
		float speed = 0;
		float maxSpeed = 50f;

		// Accelerate down from top
		while (moveBackgroundElementsDown) {
			// The position is read again each frame; newPos from the previous frame is not reused.
			newPos = thisRectTransform.localPosition;
			if (newPos.y < -700) {
				newPos.y = 700;
			}
			newPos.y -= speed * Time.deltaTime;
			thisRectTransform.localPosition = newPos;
			if (speed < maxSpeed) {
				speed += 0.6f;
				// The clamp caps the last step, e.g. 49.8 + 0.6 = 50.4 becomes 50.
				speed = Mathf.Clamp(speed, 0, maxSpeed);
			}
			yield return null;
		}

		// Decelerate down from top
		while (speed > 0) {
			newPos = thisRectTransform.localPosition;
			if (newPos.y < -700) {
				newPos.y = 700;
			}
			newPos.y -= speed * Time.deltaTime;
			thisRectTransform.localPosition = newPos;
			speed -= 1;
			// Clamping at 0 turns a final step such as 0.5 - 1 into 0. That ends the loop without
			// a negative speed moving the element upward.
			speed = Mathf.Clamp(speed, 0, maxSpeed);
			yield return null;
		}
	}

	/// <summary>
	/// Exactly one counter grows per answer. The transition coroutines compare their sum with
	/// numOfQuestions to detect the end of the level.
	/// </summary>
	void UpdateScore(bool addCorrectPoint) {
		if (addCorrectPoint) {
			correctVal += 1;
		} else {
			incorrectVal += 1;
		}
		UpdateScoreText();
	}

	public void ClickElement(GameObject thisElementObj) {
		if (currentMenu == 0 && canClickButtons) {
			// The atomic number is the text after the first underscore in the box's name, e.g.
			// "x_26" gives 26. Elements is indexed by atomic number minus one, so 26 selects
			// Elements[25]. int.Parse throws if that part is not an integer.
			int elementAtmNum = int.Parse(thisElementObj.name.Split('_')[1]);
			PeriodicTable.Element selectedElement = PeriodicTable.Elements[elementAtmNum - 1];
			StartCoroutine(AnswerTransition(selectedElement));
		}
	}

	public void ClickMultipleChoiceOption(MultipleChoiceOption thisMultipleChoiceOption) {
		if (currentMenu == 0 && canClickButtons) {
			// Stored so that MultipleChoiceAnswerTransition can find the tapped option's
			// GameObject and its parent.
			selectedMultipleChoiceOption = thisMultipleChoiceOption;
			StartCoroutine(AnswerTransition(thisMultipleChoiceOption.Element));
		}
	}

	public void ClickTextInputSubmit(bool showButtonLerp = true) {
		if (showButtonLerp) {
			// The press animation plays even when the submit itself is blocked below.
			StartCoroutine(ClickSmallButtonLerp(q_TextInput_Submit_Button, 0.97f, 8f));
		}
		if (currentMenu == 0 && canClickButtons && canStartQuiz) {
			// && binds tighter than ||, so only the field in use for the current language is
			// checked. An empty entry in that field is ignored and no answer is scored.
			if (currentLanguage.usesTMProInputField && (q_TextInput_InputField_TMPro.GetComponent<TMP_InputField>().text != "" ) || !currentLanguage.usesTMProInputField && (q_TextInput_InputField_Basic.GetComponent<InputField>().text != "")) {
				PeriodicTable.Element selectedElement = ParseTextInputString();
				StartCoroutine(AnswerTransition(selectedElement));
			}
		}
	}

	/// <summary>
	/// Only the first space-separated word is used, trimmed and lower-cased. If it matches any
	/// accepted form for the current game type, currentElement is returned. Otherwise a placeholder
	/// element with atomic number -1 is returned, which can never equal a real element's number, so
	/// AnswerTransition scores it wrong. Game types not handled below also fall through to the
	/// placeholder.
	/// </summary>
	public PeriodicTable.Element ParseTextInputString() {
		string elementResponse;
		if (currentLanguage.usesTMProInputField) {
			elementResponse = q_TextInput_InputField_TMPro.GetComponent<TMP_InputField>().text.Split(' ')[0];
		} else {
			elementResponse = q_TextInput_InputField_Basic.GetComponent<InputField>().text.Split(' ')[0];
		}
		string typedAnswer = elementResponse.Trim().ToLower();
		PeriodicTable.Element inputElement = null;
		// For questions that ask for a name from a number or a weight, both the localized name and
		// the atomic symbol are accepted.
		if ((currentGameType == atomicNumberToName) || currentGameType == atomicWeightToName) {
			bool nameCorrect = false;
			if (typedAnswer == GetLocalizedElementName(currentElement.AtomicNumber, false).ToLower() || typedAnswer == (currentElement.AtomicSymbol.ToLower())) {	// Eng or Russian
				nameCorrect = true;
			} else if (currentLanguage == arabic && typedAnswer == ElementTranslations.elementsArabic[currentElement.AtomicNumber - 1].ToLower()) {							// Arabic
				nameCorrect = true;
			} else if ((PeriodicTable.Elements[currentElement.AtomicNumber - 1].AlternativeAtomicNames.ContainsKey(currentLanguage.name)) && (PeriodicTable.Elements[currentElement.AtomicNumber - 1].AlternativeAtomicNames[currentLanguage.name].ToLower()) == typedAnswer) {
				nameCorrect = true;
			}
			if (nameCorrect == true) {
				inputElement = currentElement;
			}
		} else if (currentGameType == atomicSymbolToName) {
			bool nameCorrect = false;
			if (typedAnswer == GetLocalizedElementName(currentElement.AtomicNumber, false).ToLower()) {	// Eng or Russian
				nameCorrect = true;
			} else if (currentLanguage == arabic && typedAnswer == ElementTranslations.elementsArabic[currentElement.AtomicNumber - 1].ToLower()) {							// Arabic
				nameCorrect = true;
			} else if ((PeriodicTable.Elements[currentElement.AtomicNumber - 1].AlternativeAtomicNames.ContainsKey(currentLanguage.name)) && (PeriodicTable.Elements[currentElement.AtomicNumber - 1].AlternativeAtomicNames[currentLanguage.name].ToLower()) == typedAnswer) {
				nameCorrect = true;
			}
			if (nameCorrect == true) {
				inputElement = currentElement;
			}
		} else if (currentGameType == nameToAtomicNumber) {
			List<string> allAcceptableNames = new List<string>();
			string atomicNumberAsString = currentElement.AtomicNumber.ToString();
			allAcceptableNames.Add(atomicNumberAsString);
			if (currentLanguage == arabic) {
				string atomicNumberAsString_ArabicFixer = ArabicFixer.Fix(atomicNumberAsString);
				allAcceptableNames.Add(atomicNumberAsString_ArabicFixer);
			}
			foreach (string acceptableName in allAcceptableNames) {
				if (typedAnswer == acceptableName) {
					inputElement = currentElement;
					break;
				}
			}
		} else if (currentGameType == nameToAtomicSymbol) {
			if (typedAnswer == currentElement.AtomicSymbol.ToLower()) {
				inputElement = currentElement;
			}
		} else if (currentGameType == nameToAtomicWeight) {
			// Mass number 98, for example, is accepted as "98" or "(98)", plus the ArabicFixer
			// forms of both when Arabic is active.
			if (currentElement.AtomicWeight == 0) {	// If atomic weight is zero, use mass number (rounded atomic weight)
				List<string> allAcceptableNames = new List<string>();
				string atomicWeightAsString = currentElement.MassNumber.ToString();
				string atomicWeightAsStringWithBrackets = "(" + atomicWeightAsString + ")";
				allAcceptableNames.Add(atomicWeightAsString);
				allAcceptableNames.Add(atomicWeightAsStringWithBrackets);
				if (currentLanguage == arabic) {
					string atomicWeightAsString_ArabicFixer = ArabicFixer.Fix(atomicWeightAsString);
					string atomicWeightAsStringWithBrackets_ArabicFixer = "(" + atomicWeightAsString_ArabicFixer + ")";
					allAcceptableNames.Add(atomicWeightAsString_ArabicFixer);
					allAcceptableNames.Add(atomicWeightAsStringWithBrackets_ArabicFixer);
				}
				foreach (string acceptableName in allAcceptableNames) {
					if (typedAnswer == acceptableName) {
						inputElement = currentElement;
						break;
					}
				}
			} else {
				// i runs from 3 up to one less than the length of the weight's default string. A
				// weight printed as "55.845" (length 6) tries i = 3, 4 and 5, so several shortened
				// forms are accepted. If that string has 3 or fewer characters, no candidates are
				// built and no typed weight matches. The break below only leaves the inner
				// foreach, and later passes cannot undo a match.
				for (int weightLength = currentElement.AtomicWeight.ToString().Length, i = 3; i < weightLength; i++) {
					List<string> allAcceptableNames = new List<string>();
					// Point and comma variants are both built, so either decimal separator is
					// accepted whatever the language.
					string atomicWeightAsString_Point = StringByNumberOfDigits(currentElement.AtomicWeight, GameLanguage.DecimalCategory.point, i);
					string atomicWeightAsString_Comma = StringByNumberOfDigits(currentElement.AtomicWeight, GameLanguage.DecimalCategory.comma, i);
					allAcceptableNames.Add(atomicWeightAsString_Point);
					allAcceptableNames.Add(atomicWeightAsString_Comma);
					if (currentLanguage == arabic) {
						string atomicWeightAsString_ArabicComma = StringByNumberOfDigits(currentElement.AtomicWeight, GameLanguage.DecimalCategory.arabicComma, i);
						string atomicWeightAsString_Point_ArabicFixer = ArabicFixer.Fix(atomicWeightAsString_Point);
						string atomicWeightAsString_Comma_ArabicFixer = ArabicFixer.Fix(atomicWeightAsString_Comma);
						string atomicWeightAsString_ArabicComma_ArabicFixer = ArabicFixer.Fix(atomicWeightAsString_ArabicComma);
						allAcceptableNames.Add(atomicWeightAsString_ArabicComma);
						allAcceptableNames.Add(atomicWeightAsString_Point_ArabicFixer);
						allAcceptableNames.Add(atomicWeightAsString_Comma_ArabicFixer);
						allAcceptableNames.Add(atomicWeightAsString_ArabicComma_ArabicFixer);
					}

					foreach (string acceptableName in allAcceptableNames) {
						if (typedAnswer == acceptableName) {
							inputElement = currentElement;
							break;
						}
					}
				}
			}
		}
		// The placeholder is a new object on each wrong parse, so setting MostRecentTextInput
		// below never touches a real element.
		if (inputElement == null) {
			inputElement = new PeriodicTable.Element(-1, "-1", "-1", -1, PeriodicTable.Unclassified, -1, -1);
		}

		#region - Arabic Translation -
		// The arabic translation is applied AFTER all parsing so parsing is consistent. 
		// ArabicSupport library often doesn't give correct responses with arabic <--> english comparison
		if (currentLanguage == arabic) {
			// MostRecentTextInput keeps the first word as typed, not the trimmed, lower-case
			// typedAnswer, so the result display shows what the player actually entered.
			inputElement.MostRecentTextInput = ArabicFixer.Fix(elementResponse);
		} else {
			inputElement.MostRecentTextInput = elementResponse;
		}
		#endregion

		return inputElement;
	}

	/// <summary>
	/// The answer is correct if the atomic numbers match. In the periodic-table format with
	/// atomicWeightToName it is also correct if the tapped element shares the mass number (when
	/// atomic weight is 0) or the atomic weight. Only the lock flag for the current format is
	/// cleared here. It is set again after the yielded feedback, which itself waits for the next
	/// question's setup, so input stays locked until that question is ready.
	/// </summary>
	IEnumerator AnswerTransition(PeriodicTable.Element selectedElement) {
		bool isTextInput = false;
		if (currentGameFormat == textInputGameFormat) {
			isTextInput = true;
			canStartQuiz = false;
		} else {
			canClickButtons = false;
		}

		// Starts as the tapped box. Each format replaces it with the object the feedback animation
		// should end on.
		GameObject correctObj = selectedElement.QuizElement;
		PeriodicTable.Element correctElement = currentElement;
		// For PT, if the game type was "Atomic Mass to Name", exception is made for elements without atomic weight, i.e.: those with a single mass number
		if (correctElement.AtomicNumber == selectedElement.AtomicNumber || (currentGameFormat == periodicTableGameFormat && (currentGameType == atomicWeightToName &&
		    ((correctElement.AtomicWeight == 0 && correctElement.MassNumber == selectedElement.MassNumber) || (correctElement.AtomicWeight != 0 && correctElement.AtomicWeight == selectedElement.AtomicWeight))))) {
			if (currentGameFormat == periodicTableGameFormat && (currentGameType == atomicWeightToName && correctElement.AtomicNumber != selectedElement.AtomicNumber)) {
				// In "Atomic Mass to Name" with PT, the actual mass number doesn't matter (unlike in MC & text-input)-- the atomic number is what the user identified
				// So, swap visual order of the selected element and the correct element so the transition display's the tapped element's name 
				List<int> questionListShuffledAsList = questionListShuffled.ToList<int>();
				
				int correctElementIndex = questionListShuffledAsList.IndexOf(correctElement.AtomicNumber);
				int selectedElementIndex = questionListShuffledAsList.IndexOf(selectedElement.AtomicNumber);
				// Swapping the two numbers keeps every element in the list exactly once. For
				// example, [8, 26, 3] with question 26 and tap 3 becomes [8, 3, 26].
				questionListShuffledAsList[correctElementIndex] = selectedElement.AtomicNumber;
				questionListShuffledAsList[selectedElementIndex] = correctElement.AtomicNumber;
				
				questionListShuffled = questionListShuffledAsList.ToArray();
				correctElement = selectedElement;
			}
			
			PlayAnswerFeedbackAudio(true);
			UpdateScore(true);
			UpdatePreviousAnswersScores(true);
			if (currentGameFormat == periodicTableGameFormat) {
				// On the last auto-play question a screenshot is taken, with short pauses before
				// and after so the frame settles.
				if (isAutoPlay && allowScreeshots && autoPlayQuestionNum == autoPlayQuestionNumMax) {
					yield return new WaitForSeconds(0.2f);
					AutoCaptureScreenshot(autoPlayScreenshotSuffix);
					yield return new WaitForSeconds(0.3f);
				}
				// Started without waiting, so the pressed box shrinks while the question box flies
				// over.
				StartCoroutine(PressButtonInward(selectedElement.QuizElement, true));									// Element name
				yield return PeriodicTableAnswerTransition(selectedElement, correctElement, true);						// Question box
			} else if (currentGameFormat == multipleChoiceGameFormat) {
				// In a correct multiple-choice answer the tapped option is the right one, so the
				// feedback ends on it.
				correctObj = selectedMultipleChoiceOption.GameObject;
				yield return MultipleChoiceAnswerTransition(correctObj, true);
			} else if (currentGameFormat == textInputGameFormat) {
				yield return TextInputAnswerTransition(true);
			}
		} else {
			PlayAnswerFeedbackAudio(false);
			if (currentGameFormat == periodicTableGameFormat) {
				StartCoroutine(PressButtonInward(selectedElement.QuizElement, false));									// Element name
				// The feedback flies to the right element's box, not the tapped one.
				correctObj = correctElement.QuizElement;
			} else if (currentGameFormat == multipleChoiceGameFormat) {
				// If no option holds the right element, correctObj stays as the tapped element's
				// box.
				foreach (MultipleChoiceOption mco in multipleChoiceOptions) {
					if (mco.Element.AtomicNumber == correctElement.AtomicNumber) {
						correctObj = mco.GameObject;
					}
				}
			}
			UpdateScore(false);
			UpdatePreviousAnswersScores(false);
			// For a wrong text entry this records the -1 placeholder, which carries the typed text
			// in MostRecentTextInput.
			correctElement.MostRecentIncorrectAnswer = selectedElement;

			if (currentGameFormat == periodicTableGameFormat) {
				// Use the zoomInOut value of question box to increase the size of the element image
				StartCoroutine(Transitions.ScaleLerp(questionElement, 1f, 1.05f, 5f));									// Question box
				// The shake is awaited, so the question box only starts moving after it finishes.
				yield return Transitions.ShakeLerp(questionElement, 0, 8, 8);											// Question box
				yield return PeriodicTableAnswerTransition(selectedElement, correctElement, false);						// Question box
			} else if (currentGameFormat == multipleChoiceGameFormat) {
				yield return MultipleChoiceAnswerTransition(correctObj, false);
			} else if (currentGameFormat == textInputGameFormat) {
				yield return TextInputAnswerTransition(false);
			}
		}

		if (isTextInput) {
			canStartQuiz = true;
		} else {
			canClickButtons = true;
		}

		yield return null;
	}

	/// <summary>
	/// Flies the question box onto the right element's box over about 0.2 s: speed 5 brings t to 1
	/// after a fifth of a second. It scales to that box's width (times 0.8 when correct, matching
	/// the pressed-in scale) and fades to the category's BoxColors[1]. It then hides the question
	/// box, reveals the answered box and moves on.
	/// </summary>
	IEnumerator PeriodicTableAnswerTransition(PeriodicTable.Element selectedElement, PeriodicTable.Element correctElement, bool correct) {
		float endScaleFactor = 1f;
		if (correct) {
			endScaleFactor = 0.8f;	// This is the amount that the end scale changes
		}

		Vector3 startPosVec = questionElement.GetComponent<RectTransform>().position;
		Vector3 endPosVec = correctElement.QuizElement.GetComponent<RectTransform>().position;

		float startSizeX = questionElement.GetComponent<RectTransform>().sizeDelta.x;
		float endSizeX = ((correctElement.QuizElement.GetComponent<RectTransform>().sizeDelta.x * endScaleFactor));
		// Example: a 200-wide question box and an 80-wide target on a correct answer give 80 × 0.8
		// / 200 = 0.32.
		float endScale = endSizeX / startSizeX;

		RectTransform qElementRectTransform = questionElement.GetComponent<RectTransform>();
		Image qElementImg = questionElement.GetComponent<Image>();
		Color startColor = qElementImg.color;
		Color endColor = correctElement.Category.BoxColors[1];

		float speed = 5.0f;
		float t = 0.0f;
		Vector3 endScaleVec = new Vector3(endScale, endScale);
		while (t < 1) {
			t += Time.deltaTime * speed;
			qElementRectTransform.position = Vector3.Lerp(startPosVec, endPosVec, Mathf.SmoothStep(0, 1, t));
			qElementRectTransform.localScale = Vector3.Lerp(Vector3.one, endScaleVec, Mathf.SmoothStep(0, 1, t));
			qElementImg.color = Color.Lerp(startColor, endColor, Mathf.SmoothStep(0, 1, t));
			yield return null;
		}
		// Zero scale hides the question box while it is moved back. In the next-question branch it
		// is scaled back up from 0.8.
		qElementRectTransform.localScale = Vector3.zero;
		qElementImg.color = startColor;

		if (!correct) {
			StartCoroutine(Transitions.ScaleLerp(correctElement.QuizElement, 0.4f, 1f, 10f));
		}
		// Disabling the button keeps an answered box from being tapped again.
		correctElement.QuizElement.GetComponent<Button>().enabled = false;
		// The box now shows its symbol in white on its category colour, marking it as answered.
		correctElement.QuizElement.GetComponentInChildren<TextMeshProUGUI>().text = correctElement.AtomicSymbol;
		correctElement.QuizElement.GetComponent<Image>().color = correctElement.Category.BoxColors[1];
		questionElement.GetComponent<Image>().color = questionElementColor;	// Reset question element to original blue color
		questionElement.GetComponent<RectTransform>().position = startPosVec;
		correctElement.QuizElement.GetComponentInChildren<TextMeshProUGUI>().color = white;
		if (!correct) {
			// The wrongly tapped box was pressed to scale 0 by PressButtonInward; this grows it
			// back to full size.
			StartCoroutine(Transitions.ScaleLerp(selectedElement.QuizElement, 0f, 1f, 3f));
			// The right box shrinks to 0.8 here, and the call below springs it back to 1.
			yield return StartCoroutine(Transitions.ScaleLerp(correctElement.QuizElement, 1f, 0.8f, 10f));
		}
		StartCoroutine(Transitions.ScaleLerp(correctElement.QuizElement, 0.8f, 1f, 10f));

		// The auto-play check comes first, so the last auto-play question hands over to AutoPlay
		// even if it also ends the level.
		if (isAutoPlay && autoPlayQuestionNum == autoPlayQuestionNumMax) {
			yield return new WaitForSeconds(0.6f);
			AutoPlay();
		} else if ((correctVal + incorrectVal) == numOfQuestions) {													// End of Level //
			yield return new WaitForSeconds(0.5f);
			DisplayEndScreen();
		} else {
			NewQuestion();
			yield return Transitions.ScaleLerp(questionElement, 0.8f, 1f, 5f);
		}
	}

	/// <summary>
	/// endObj is the right option's object and selectedMultipleChoiceOption the tapped one; they
	/// are the same when the answer is correct. The right option turns green with a tick. A wrong
	/// tap also turns red with a cross and shakes. Then every option shrinks and fades, and the
	/// coroutine goes on to auto-play, the end screen or the next question.
	/// </summary>
	IEnumerator MultipleChoiceAnswerTransition(GameObject endObj, bool correct) {
		BackButtonTransition(false);
		Color originalCol = endObj.GetComponent<Image>().color;
		GameObject endObjParent = endObj.transform.parent.gameObject;
		GameObject currentObjParent = selectedMultipleChoiceOption.GameObject.transform.parent.gameObject;
		// A TextMesh Pro rich-text material tag is put in front of the label so it renders with
		// that named material.
		string fontMaterialWithoutHighlight = "<material=\"Cambay Bold TMP - Thick\">";

		if (correct) {
			// Index 0 is taken as the option's label and Image index 1 as its tick or cross image,
			// so every option prefab must keep that child order.
			TextMeshProUGUI thisText = endObjParent.GetComponentsInChildren<TextMeshProUGUI>()[0];
			thisText.text = fontMaterialWithoutHighlight + thisText.text; // Add FontName attribute
			Image thisCorrectImg = endObjParent.GetComponentsInChildren<Image>()[1];
			thisCorrectImg.sprite = correctSprite;
			StartCoroutine(Transitions.FadeImageLerp(thisCorrectImg.gameObject, 0f, 1f, 5f));
			StartCoroutine(Transitions.ImageColorLerp(endObj, originalCol, lightGreen, 5f));
			// The four awaited steps bounce the option 1 → 0.8 → 1.2 → 0.9 → 1.
			yield return StartCoroutine(Transitions.ScaleLerp(currentObjParent, 1f, 0.8f, 5f));
			yield return StartCoroutine(Transitions.ScaleLerp(currentObjParent, 0.8f, 1.2f, 7f));
			yield return StartCoroutine(Transitions.ScaleLerp(currentObjParent, 1.2f, 0.9f, 7f));
			yield return StartCoroutine(Transitions.ScaleLerp(currentObjParent, 0.9f, 1f, 10f));

			yield return new WaitForSeconds(0.2f);
			if (isAutoPlay && allowScreeshots) {
				if (autoPlayQuestionNum == autoPlayQuestionNumMax) {
					AutoCaptureScreenshot(autoPlayScreenshotSuffix);
					yield return new WaitForSeconds(0.3f);
				}
			} else if (isAutoPlay && allowRecordings && autoPlayGameNum == 5 && autoPlayQuestionNum == autoPlayQuestionNumMax) {
				yield return new WaitForSeconds(0.3f);
				appPreviewRecorder.SetActive(false);
			}

			StartCoroutine(Transitions.FadeImageLerp(thisCorrectImg.gameObject, 1f, 0f, 7f));
		} else if (!correct) {
			TextMeshProUGUI thisCorrectText = endObjParent.GetComponentsInChildren<TextMeshProUGUI>()[0];	// Fortunately, field located in same position in currentObjParent and endObjParent
			thisCorrectText.text = fontMaterialWithoutHighlight + thisCorrectText.text; // Add FontName attribute

			TextMeshProUGUI thisIncorrectText = currentObjParent.GetComponentsInChildren<TextMeshProUGUI>()[0];
			thisIncorrectText.text = fontMaterialWithoutHighlight + thisIncorrectText.text; // Add FontName attribute
			Image thisIncorrectImg = currentObjParent.GetComponentsInChildren<Image>()[1];
			thisIncorrectImg.sprite = incorrectSprite;
			StartCoroutine(Transitions.FadeImageLerp(thisIncorrectImg.gameObject, 0f, 1f, 3f));
			StartCoroutine(Transitions.ImageColorLerp(selectedMultipleChoiceOption.GameObject, originalCol, lightRed, 3f));
			yield return StartCoroutine(Transitions.ScaleLerp(currentObjParent, 1f, 0.8f, 5f));
			float startRotation = currentObjParent.GetComponent<RectTransform>().eulerAngles.z;
			// Shakes by 7 degrees from the option's current rotation, not from zero.
			StartCoroutine(Transitions.ShakeLerp(currentObjParent, startRotation, 7f + startRotation, 10f));
			StartCoroutine(Transitions.ImageColorLerp(endObj, originalCol, lightGreen, 5f));
			Image thisCorrectImg = endObjParent.GetComponentsInChildren<Image>()[1];
			thisCorrectImg.sprite = correctSprite;
			StartCoroutine(Transitions.FadeImageLerp(thisCorrectImg.gameObject, 0f, 1f, 5f));
			yield return StartCoroutine(Transitions.ScaleLerp(currentObjParent, 0.8f, 1f, 7f));
			yield return StartCoroutine(Transitions.ScaleLerp(endObjParent, 1f, 1.1f, 6f));
			yield return StartCoroutine(Transitions.RepeatScaleLerp(endObjParent, 1.1f, 0.9f, 2f, 2));
			// Starts at 1.1, where the pulse above is assumed to leave the option.
			yield return StartCoroutine(Transitions.ScaleLerp(endObjParent, 1.1f, 1f, 4f));
			StartCoroutine(Transitions.FadeImageLerp(thisIncorrectImg.gameObject, 1f, 0f, 7f));
			StartCoroutine(Transitions.FadeImageLerp(thisCorrectImg.gameObject, 1f, 0f, 7f));
		}

		// Make all options disappear
		foreach (MultipleChoiceOption mco in multipleChoiceOptions) {
			GameObject thisObj = mco.GameObject.transform.parent.gameObject;
			StartCoroutine(Transitions.ScaleLerp(thisObj, 1f, 0.75f, 5f));
			StartCoroutine(Transitions.FadeTextMeshLerp(thisObj.GetComponentsInChildren<TextMeshProUGUI>()[0].gameObject, 1f, 0f, 7f));
			StartCoroutine(Transitions.FadeTextMeshLerp(thisObj.GetComponentsInChildren<TextMeshProUGUI>()[1].gameObject, 1f, 0f, 7f));
			StartCoroutine(Transitions.FadeTextMeshLerp(thisObj.GetComponentsInChildren<TextMeshProUGUI>()[2].gameObject, 1f, 0f, 7f));
			StartCoroutine(Transitions.FadeImageLerp(mco.GameObject, 1f, 0f, 5f));
		}

		yield return new WaitForSeconds(0.2f);
		// originalCol is the right option's colour before tinting. Color is a struct, so setting
		// alpha below leaves originalCol unchanged.
		Color originalColorAlphaZero = originalCol;
		
		StartCoroutine(QuestionElementFadeInOut(questionElement, false, 5f));
		originalColorAlphaZero.a = 0f;
		// Both touched options go back to their untinted colour with zero alpha, so the green or
		// red tint does not carry into the next question.
		selectedMultipleChoiceOption.GameObject.GetComponent<Image>().color = originalColorAlphaZero;
		endObj.GetComponent<Image>().color = originalColorAlphaZero;
		yield return new WaitForSeconds(0.3f);
	
		if (isAutoPlay && autoPlayQuestionNum == autoPlayQuestionNumMax) {
			AutoPlay();
		} else if ((correctVal + incorrectVal) == numOfQuestions) {
			// End of level animation
			yield return new WaitForSeconds(0.25f);
			DisplayEndScreen();
			// The back button transition runs with true only in this end-of-level branch; it ran
			// with false on entry.
			BackButtonTransition(true);
		} else {
			NewQuestion();
			StartCoroutine(QuestionElementFadeInOut(questionElement, true, 5f));
			yield return new WaitForSeconds(0.1f);
			// Options are regenerated after the question starts fading in.
			// InitializeMultipleChoiceOptions is awaited, so canClickButtons stays false until
			// they are ready.
			newMultipleChoiceOptions();
			yield return InitializeMultipleChoiceOptions();
		}
	}

	IEnumerator TextInputAnswerTransition(bool correct) {
		// The answer is marked and the input locked while the feedback shows; InitializeTextInput
		// unlocks it for the next question.
		TMP_InputField inputFieldTMPro = q_TextInput_InputField_TMPro.GetComponent<TMP_InputField>();
		InputField inputFieldBasic = q_TextInput_InputField_Basic.GetComponent<InputField>();
		// Both field types are locked whichever one is shown; InitializeTextInput re-enables them.
		inputFieldTMPro.interactable = false;
		inputFieldBasic.enabled = false;

		Color resultColor = lightRed;
		q_TextInput_ResultMark.GetComponent<Image>().sprite = incorrectSprite;
		if (correct) {
			resultColor = lightGreen;
			q_TextInput_ResultMark.GetComponent<Image>().sprite = correctSprite;
		}
		StartCoroutine(Transitions.FadeImageLerp(q_TextInput_ResultMark, 0f, 1f, 5f));
		// The background colour fade is awaited, so the result is fully shown before the pause
		// below.
		yield return Transitions.ImageColorLerp(q_TextInput_ResultBackground, zeroAlpha, resultColor, 5f);

		if (!correct) {
			// The right answer replaces the typed one.
			string answerString = GetCurrentAnswerStringTextInputQuiz(currentElement);
			if (currentLanguage.usesTMProInputField) {
				inputFieldTMPro.text = answerString;
			} else {
				inputFieldBasic.text = answerString;
			}
			// A wrong answer stays on screen for 1.5 s in total, a right one for 0.5 s.
			yield return new WaitForSeconds(1f);
		}
		yield return new WaitForSeconds(0.5f);

		StartCoroutine(Transitions.FadeImageLerp(q_TextInput_ResultMark, 1f, 0f, 5f));
		StartCoroutine(Transitions.ImageColorLerp(q_TextInput_ResultBackground, resultColor, zeroAlpha, 5f));
		if (currentLanguage.usesTMProInputField) {
			// Only the text of the field in use fades. InitializeTextInput later resets its colour
			// to black.
			StartCoroutine(Transitions.FadeTextLerp(q_TextInput_Text_TMPro, 1f, 0f, 5f));
		} else {
			StartCoroutine(Transitions.FadeBasicTextLerp(q_TextInput_Text_Basic, 1f, 0f, 5f));
		}
		// The question fades out completely before the end screen or the next question.
		yield return QuestionElementFadeInOut(questionElement, false, 5f);

		if ((correctVal + incorrectVal) == numOfQuestions) {													// End of Level //
			DisplayEndScreen();
		} else {
			NewQuestion();
			StartCoroutine(QuestionElementFadeInOut(questionElement, true, 5f));
			// InitializeTextInput clears, re-enables and focuses the field. It is awaited, so
			// canStartQuiz comes back only after that.
			yield return InitializeTextInput();
		}
	}

	// The right answer for the current game type, as the end results show it.
	string GetCurrentAnswerStringTextInputQuiz(PeriodicTable.Element element) {
		// Name-answer game types fall through to the localized element name.
		if (currentGameType == nameToAtomicNumber) {
			return GetLocalizedNumberString(element.AtomicNumber);
		} else if (currentGameType == nameToAtomicSymbol) {
			return element.AtomicSymbol;
		} else if (currentGameType == nameToAtomicWeight) {
			return GetLocalizedAtomicWeightString(element);
		}
		return GetLocalizedElementName(element.AtomicNumber, false);
	}

	// The tapped box is pressed in: a right one to 0.8, a wrong one to nothing.
	IEnumerator PressButtonInward(GameObject obj, bool isCorrect) {
		float endScale = 0f;
		if (isCorrect) {
			endScale = 0.8f;
		}
		// At speed 10 the press takes about a tenth of a second.
		yield return Transitions.ScaleLerp(obj, 1f, endScale, 10f);
	}

	/// <summary>
	/// On the first question it sets the placeholder for the game type (empty for other types),
	/// fades the submit button in and clears the result background. Later questions only fade the
	/// placeholder back in. Every question then clears the field, re-enables it and resets the text
	/// colour. The field is focused only when menu 0 is showing.
	/// </summary>
	IEnumerator InitializeTextInput() {
		if (currentQuestionNum == 1) {
			string placeholderChallengeType = string.Empty;
			// These two game types accept a name or a symbol (see ParseTextInputString), so the
			// placeholder asks for either.
			if (currentGameType == atomicWeightToName || currentGameType == atomicNumberToName) {
				placeholderChallengeType = gameTranslations.nameOrSymbol;
			} else if (currentGameType == atomicSymbolToName) {
				placeholderChallengeType = gameTranslations.elementName;
			} else if (currentGameType == nameToAtomicNumber) {
				placeholderChallengeType = gameTranslations.atomicNumber;
			} else if (currentGameType == nameToAtomicSymbol) {
				placeholderChallengeType = gameTranslations.atomicSymbol;
			} else if (currentGameType == nameToAtomicWeight) {
			placeholderChallengeType = gameTranslations.atomicWeight;
			}
			if (currentLanguage.usesTMProInputField) {
				q_TextInput_Placeholder_TMPro.GetComponent<TextMeshProUGUI>().text = placeholderChallengeType;
			} else {
				q_TextInput_Placeholder_Basic.GetComponent<Text>().text = placeholderChallengeType;
			}
			MenuButtonFade(q_TextInput_Submit_Button, true, true);
			q_TextInput_ResultBackground.GetComponent<Image>().color = zeroAlpha;
		} else {
			if (currentLanguage.usesTMProInputField) {
				StartCoroutine(Transitions.FadeTextLerp(q_TextInput_Placeholder_TMPro, 0f, 1f, 5f));
			} else{
				StartCoroutine(Transitions.FadeBasicTextLerp(q_TextInput_Placeholder_Basic, 0f, 1f, 5f));
			}
		}

		if (currentLanguage.usesTMProInputField) {
			q_TextInput_InputField_TMPro.GetComponent<TMP_InputField>().text = string.Empty;
			q_TextInput_InputField_TMPro.GetComponent<TMP_InputField>().interactable = true;
			// Black undoes the fade-out that TextInputAnswerTransition applied to the typed text.
			q_TextInput_Text_TMPro.GetComponent<TextMeshProUGUI>().color = black;
		} else {
			q_TextInput_InputField_Basic.GetComponent<InputField>().text = string.Empty;
			q_TextInput_InputField_Basic.GetComponent<InputField>().enabled = true;
			q_TextInput_Text_Basic.GetComponent<Text>().color = black;
		}

		if (currentMenu == 0) {
			if (currentLanguage.usesTMProInputField) {
				q_TextInput_InputField_TMPro.GetComponent<TMP_InputField>().Select();
			} else {
				q_TextInput_InputField_Basic.GetComponent<InputField>().Select();
			}
		}

		yield return null;
	}

}
