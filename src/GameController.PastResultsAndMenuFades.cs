using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using ArabicSupport;
using UnityEngine.Purchasing;

public partial class GameController : MonoBehaviour
{
	private void UpdateHighScoresOnPeriodicTable (int periodicTableIndex)
	{
		//Loads the previous score and updates the color and positions of the elements
		foreach (PeriodicTable.Element periodicElement in PeriodicTable.Elements) 
		{
			string percentStr = string.Empty;
			string previousAnsKey = GetPreviousAnsKey (periodicElement);
			string previousAnsStr = PlayerPrefs.GetString (previousAnsKey);
			// PlayerPrefs.GetString returns an empty string for a missing key, which becomes -1
			// here and means "no past score".
			float percentDecimal = ConvertPreviousAnsStrToDecimal (previousAnsStr);

			//Save the percentage in the element variables
			periodicElement.FractionCorrect = percentDecimal;
			// -1 is an exact sentinel from ConvertPreviousAnsStrToDecimal, so the float equality
			// is intended. A real average is never negative.
			if (percentDecimal == -1f) 
			{
				if (periodicTableIndex == 0) 
				{
					//No past score
					periodicElement.MenuElementStandard.GetComponentInChildren<Image> ().color = defaultPeriodicTableColor;
					// With no score the symbol text stays centred; when a score exists it is
					// raised so the percent line fits below it.
					periodicElement.MenuElementStandard.transform.GetChild (0).GetComponent<RectTransform> ().localPosition = new Vector3 (0, 0, 0);
				} 
				else if (periodicTableIndex == 1) 
				{
					//Set it to the default active color
					periodicElement.MenuElementCustom.GetComponentInChildren<Image> ().color = periodicElement.Category.BoxColors [0];
					periodicElement.MenuElementCustom.transform.GetChild (0).GetComponent<RectTransform> ().localPosition = new Vector3 (0, 0, 0);
				}
			} 
			else 
			{
				//Gets a gradient depending on score
				Color gradientColor = ColorDependingOnPercent (percentDecimal);

				if (periodicTableIndex == 0) 
				{
					//Past score exists, gets the color
					periodicElement.MenuElementStandard.GetComponentInChildren<Image> ().color = gradientColor;
					periodicElement.MenuElementStandard.transform.GetChild (0).GetComponent<RectTransform> ().localPosition = new Vector3 (0, 11, 0);
				} 
				else if (periodicTableIndex == 1) 
				{
					//Set it to the default active color
					periodicElement.MenuElementCustom.GetComponentInChildren<Image> ().color = periodicElement.Category.BoxColors [0];
					// The custom table raises the text by 13 rather than 11. Its box color stays
					// the category color even when a score exists.
					periodicElement.MenuElementCustom.transform.GetChild (0).GetComponent<RectTransform> ().localPosition = new Vector3 (0, 13, 0);
				}

				//Gets the displayed percent
				percentStr = GetDisplayedPercentString (percentDecimal);
			}

			//Update UI
			if (periodicTableIndex == 0) 
			{
				//Only update score if it's the first periodic table
				periodicElement.MenuElementStandard_PastScoreText.text = percentStr;
			} 
			else if (periodicTableIndex == 1) 
			{
				//Only update score if it's the second periodic table
				periodicElement.MenuElementCustom_PastScoreText.text = percentStr;
			}
		}
	}

	/// <summary>
	/// An AtomicWeight of exactly 0 means no standard weight. Then the mass number is shown in
	/// parentheses, for example "(98)".
	/// </summary>
	public string GetLocalizedAtomicWeightString (PeriodicTable.Element thisElement, bool isAdjustMargins = true)
	{
		string weightString;
		if (thisElement.AtomicWeight == 0M) 
		{
			weightString = thisElement.MassNumber.ToString ();

			//Adjusts for arabic
			if (currentLanguage == arabic) 
			{
				// The Arabic fix runs before the parentheses are added, so only the digits are
				// converted.
				weightString = ArabicFixer.Fix (weightString);
			}

			if (isAdjustMargins) 
			{
				//makes it slightly to the right so it's center on the element
				weightString = "<margin=0.33em>" + "(" + weightString + ")";
			} 
			else 
			{
				weightString = "(" + weightString + ")";
			}
		} 
		else 
		{
			//Limits number of digits
			weightString = StringByNumberOfDigits (thisElement.AtomicWeight, currentLanguage.decimalCategory, 4);

			//Adjusts for arabic
			if (currentLanguage == arabic) 
			{
				weightString = ArabicFixer.Fix (weightString);
			}
		}
		return weightString;
	}

	private string GetDisplayedPercentString (float fractionCorrect, bool isFaded = true)
	{
		string returnStr = string.Empty;
		// -1 (no past score) gives an empty string, so callers can assign it without checking.
		if (fractionCorrect != -1f) 
		{
			//Adjusts for arabic
			if (currentLanguage == arabic) 
			{
				// The Arabic path truncates, so 0.996 shows 99. The other path rounds, so 0.996
				// shows 100.
				string percentStr = ((int)(fractionCorrect * 100f)) + "٪";
				returnStr = ArabicFixer.Fix (percentStr);

			} 
			else 
			{
				string beforeColorStr = string.Empty;
				string afterColorStr = "<alpha=#BB>"; 

				if (isFaded) 
				{
					//The extra sizing is required for this to show properly
					beforeColorStr = "<alpha=#88>";
					// The faded form dims the number to alpha 88 and the percent sign to alpha 44
					// at 85% size. The unfaded form, used for the highlighted element, only dims
					// the sign to BB.
					afterColorStr = "<alpha=#44><size=85%>"; 
				}

				returnStr = (beforeColorStr + Mathf.Round (fractionCorrect * 100f) + afterColorStr) + " %";
			}
		}
		return returnStr;
	}

	/// <summary>
	/// The stored history is results joined by ':' with a trailing ':', for example "1:0:1:". Empty
	/// pieces are skipped, so that string averages to 2/3 ≈ 0.667.
	/// </summary>
	private float ConvertPreviousAnsStrToDecimal (string previousAnsStr)
	{
		string[] previousAnsStrList = previousAnsStr.Split (':');

		float sum = 0f;
		float count = 0f;

		//Adds up numbers
		foreach (var item in previousAnsStrList) 
		{
			if (item.Length > 0) 
			{
				// Int32.Parse throws on any piece that is not an integer, so the stored values
				// must stay plain numbers.
				sum = sum + Int32.Parse (item);
				count = count + 1;
			}
		}

		//ERROR
		if (count == 0) 
		{
			// An empty or missing history returns -1, the "no score" sentinel checked by callers.
			return -1f;
		}

		return sum / count;
	}

	/// <summary>
	/// The input runs from 0 to 1. Exactly 0 and exactly 1 use the fixed light colors; values in
	/// between blend from red through orange to green.
	/// </summary>
	private Color ColorDependingOnPercent(float fractionCorrect)
	{
		Color outputColor;

		if (fractionCorrect == 0f) 
		{
			outputColor = lightRed;
			return outputColor;
		} 
		else if (fractionCorrect == 1f) 
		{
			outputColor = lightGreen;
			return outputColor;
		} 
		else if (fractionCorrect < 0.5f) 
		{
			//Yellow/Orange = 0.5
			//Red = 0

			float green = 0.75f + (fractionCorrect / 2);
			// Red stays 1 while green rises from 0.75 toward 1, so 0.2 gives (1, 0.85, 0.5).
			outputColor = new Color (1f, green, 0.5f, 1f);
			return outputColor;
		} 
		else if (fractionCorrect >= 0.5f) 
		{
			//Yellow/Orange = 0.5
			//Green = 1

			float red = 1.00f - ((fractionCorrect - 0.5f) / 2);
			// Green stays 1 while red falls from 1 to 0.75, so 0.8 gives (0.85, 1, 0.5).
			outputColor = new Color (red, 1f, 0.5f, 1f);
			return outputColor;
		} 
		else 
		{
			// Reached only by NaN, since every other float matches a branch above.
			outputColor = lightRed;
			return outputColor;
		}
	}

	private void ResetPastResultMoreInfoHighlightedText ()
	{
		//Resets the previous highlighted element text
		PeriodicTable.Element prevElement = PeriodicTable.Elements [currentPastResultsElementNumber - 1];
		var texts = prevElement.MenuElementStandard.GetComponentsInChildren<TextMeshProUGUI> ();
		// This undoes the outline material and larger font applied by
		// ChangePastResultsSelectedElementHighlight. The child order of the texts is assumed to be
		// symbol first, then percent.
		texts [0].text = prevElement.AtomicSymbol;
		texts [0].fontSizeMax = 35;
		texts [1].text = GetDisplayedPercentString (prevElement.FractionCorrect);
	}
	
	private void UpdatePastResultsMoreInfo (PeriodicTable.Element thisElement)
	{
		// The reset has to run before currentPastResultsElementNumber is overwritten, because it
		// uses the old value to find the previously highlighted element.
		ResetPastResultMoreInfoHighlightedText ();

		//Sets the current element
		currentPastResultsElementNumber = thisElement.AtomicNumber;
		//Set UI
		m11_pastResults_MoreInfo_AtomicName.GetComponent<TextMeshProUGUI> ().text = GetLocalizedElementName (thisElement.AtomicNumber, false);
		m11_pastResults_MoreInfo_AtomicSymbol.GetComponent<TextMeshProUGUI> ().text = thisElement.AtomicSymbol;
		m11_pastResults_TitleBox_Game_Text.GetComponent<TextMeshProUGUI> ().text = currentGameFormat.localizedString;
		m11_pastResults_TitleBox_Questions_Text.GetComponent<TextMeshProUGUI> ().text = currentGameType.localizedString;
		//Adjusts for arabic
		string atomicNumberStr = thisElement.AtomicNumber.ToString ();
		if (currentLanguage == arabic) 
		{
			atomicNumberStr = ArabicFixer.Fix (atomicNumberStr);
		}
		m11_pastResults_MoreInfo_AtomicNumber.GetComponent<TextMeshProUGUI> ().text = atomicNumberStr;
		m11_pastResults_MoreInfo_AtomicWeight.GetComponent<TextMeshProUGUI> ().text = GetLocalizedAtomicWeightString (thisElement, false);
		//Updates the progress bar
		UpdateProgressBar (thisElement);
		//Updates the hightlighted element
		ChangePastResultsSelectedElementHighlight (thisElement);
	}

	public void ClickPastResultsMoreInfoElement (PeriodicTable.Element thisElement)
	{
		PlayChangeButtonActivityAudio ();
		// The two button animations and the panel pulse run at the same time as the UI update and
		// do not wait for each other.
		StartCoroutine (ClickSmallButtonLerp (thisElement.MenuElementStandard, 0.9f, 8f));
		StartCoroutine (ClickSmallButtonLerp (m11_pastResults_MoreInfo_Selection, 0.9f, 8f));
		UpdatePastResultsMoreInfo (thisElement);
		StartCoroutine (PastResultsMoreInfoTransition ());
	}

	private void ChangePastResultsSelectedElementHighlight (PeriodicTable.Element thisElement)
	{
		//Updates the position of the highlighted element
		m11_pastResults_MoreInfo_Selection.GetComponent<RectTransform> ().position = thisElement.MenuElementStandard.GetComponent<RectTransform> ().position;

		// The selection box copies the element's current color, so the table colors must already
		// be set, for example by UpdateHighScoresOnPeriodicTable with index 0.
		m11_pastResults_MoreInfo_Selection.GetComponent<Image> ().color = thisElement.MenuElementStandard.GetComponentInChildren<Image>().color;

		var texts = thisElement.MenuElementStandard.GetComponentsInChildren<TextMeshProUGUI> ();
		// The material named in this tag has to exist as a TextMeshPro material under that exact
		// name.
		texts [0].text = @"<material=""Cambay Bold TMP - Outline 2""><color=""white"">" + thisElement.AtomicSymbol;
		texts [0].fontSizeMax = 40;
		texts [1].text = GetDisplayedPercentString (thisElement.FractionCorrect, false);
	}

	private IEnumerator PastResultsMoreInfoTransition()
	{
		//Grows then shrinks the box
		yield return Transitions.ScaleLerp (m11_pastResults_MoreInfo, 1f, 1.025f, 8f);
		yield return Transitions.ScaleLerp (m11_pastResults_MoreInfo, 1.025f, 1f, 8f);
	}

	private IEnumerator PastResultsTransition()
	{
		PeriodicTable.Element thisElement = PeriodicTable.Elements [currentPastResultsElementNumber - 1];
		UpdatePastResultsMoreInfo (thisElement);
		//Inset effect only happens if the previous menu is 4 (Start), 10 (Start Custom Quiz), or 6 (End Score)
		if (previousMenu == 4 || previousMenu == 10 || previousMenu == (int)MenuNum.End) 
		{
			//Enables the previous menu
			if (previousMenu == 4) 
			{
				//Start Normal
				menu4.enabled = true;
			} 
			else if (previousMenu == 10) 
			{
				//Start Custom
				menu10_custom.enabled = true;
			} 
			else if (previousMenu == (int)MenuNum.End) 
			{
				//End Score
				menu6_end.enabled = true;
			}
		
			//Fades out the previous menu button
			yield return Transitions.ScaleLerp (pastResultsButton, 1f, 0.9f, 8);
			pastResultsButton.SetActive (false);
			//Resets the scale for later
			pastResultsButton.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f);

			//Enables the pastResults Canvas
			m11_pastResultsCanvas.enabled = true;
		
			//Values for transition
			float speed = 4f;
			RectTransform originalObjRect = pastResultsButton.GetComponent<RectTransform> ();
			Vector3 originalSize = originalObjRect.sizeDelta;
			Vector3 originalPos = originalObjRect.position;
			Color originalColor = pastResultsButton.GetComponent<UnityEngine.UI.Image>().color;

			RectTransform finalObjRect = m11_pastResults_BackgroundBox.GetComponent<RectTransform> ();
			Vector3 finalSize = finalObjRect.sizeDelta;
			Vector3 finalPos = finalObjRect.position;
			Vector3 originalScale = new Vector3 (0.15f, 0.15f);
			Vector3 finalScale = new Vector3 (1f, 1f);

			//Fades color
			StartCoroutine (Transitions.ImageColorLerp(m11_pastResults_BackgroundBox.gameObject, originalColor, white, speed * 2));

			float t = 0.0f;
			while (t < 1.0f) 
			{
				// With speed 4 the loop takes about 0.25 s. SmoothStep clamps t, so the final
				// frame lands exactly on the target values.
				t += Time.deltaTime * speed;
				//Interpolates size
				finalObjRect.sizeDelta = Vector3.Lerp (originalSize, finalSize, Mathf.SmoothStep (0f, 1f, t));
				//Interpolates position
				finalObjRect.position = Vector3.Lerp (originalPos, finalPos, Mathf.SmoothStep (0f, 1f, t));
				//Interpolates scale
				m11_pastResults_TransitionScaler.GetComponent<RectTransform> ().localScale = Vector3.Lerp (originalScale, finalScale, Mathf.SmoothStep (0f, 1f, t));
				yield return null;
			}

			if (previousMenu == 4) 
			{
				//Start Normal
				menu4.enabled = false;
			} 
			else if (previousMenu == 10) 
			{
				//Start Custom
				menu10_custom.enabled = false;
			} 
			else if (previousMenu == (int)MenuNum.End) 
			{
				//End Score
				menu6_end.enabled = false;
			}
		} 
		else 
		{
			m11_pastResultsCanvas.enabled = true;
		}
	}

	private void UpdateProgressBar (PeriodicTable.Element thisElement)
	{
		//Updates the progress bar based on the element given
		string previousAnsKey = GetPreviousAnsKey (thisElement);
		string previousAnsStr = PlayerPrefs.GetString (previousAnsKey);
		float percentDecimal = ConvertPreviousAnsStrToDecimal (previousAnsStr);

		string percentStr;
		//Adjusts for arabic
		if (currentLanguage == arabic) 
		{
			// If there is no score, percentDecimal is -1, so this shows -100 and P0 shows -100%.
			// The label is hidden only in the case where the history is empty.
			string percentLiteral = ((int)(percentDecimal * 100f)) + "٪";
			percentStr = ArabicFixer.Fix (percentLiteral);

		} 
		else 
		{
			percentStr = percentDecimal.ToString ("P0");
		}
		m11_pastResults_MoreInfo_ScorePercent.GetComponent<TextMeshProUGUI> ().text = percentStr;

		List<string> previousAnsStrList =  (previousAnsStr.Split (':')).ToList ();
		// This drops the empty piece after the trailing ':', so "1:0:" leaves two entries. An
		// empty history leaves zero.
		previousAnsStrList.RemoveAt (previousAnsStrList.Count () - 1);

		int size = previousAnsStrList.Count ();
		if (size == 0) 
		{
			//Display "No past results" by turning on the m11_pastResults_MoreInfo_NoPastResults_Text object and off the m11_pastResults_MoreInfo_LastTenResults object
			m11_pastResults_MoreInfo_LastTenResults.SetActive (false);
			m11_pastResults_MoreInfo_NoPastResults_Text.SetActive (true);
		} 
		else 
		{
			//Display the last ten results by turning off the m11_pastResults_MoreInfo_NoPastResults_Text object and on the m11_pastResults_MoreInfo_LastTenResults object
			m11_pastResults_MoreInfo_LastTenResults.SetActive (true);
			m11_pastResults_MoreInfo_NoPastResults_Text.SetActive (false);

			//There are 10 boxes to update (m11_pastResults_MoreInfo_Boxes), each box has the first element as the background and the second as the icon
			int i = 0;
			int arrayIndex = 0;
			// The boxes are filled in order from the start of the stored list. Boxes beyond the
			// list length are greyed out and their icons hidden.
			foreach (GameObject box in m11_pastResults_MoreInfo_Boxes) 
			{
				Image[] boxElements = box.GetComponentsInChildren<Image> ();
				if (i >= size) 
				{
					//If the score is greater than the list size, that means the results will be off the end of a list.  So paint that box grey
					boxElements [0].color = backgroundColor;
					boxElements [1].enabled = false;
				} 
				else 
				{
					//Else, paint it green for a score of 1 and red for a score of 0
					int tmpIntResult = Int32.Parse (previousAnsStrList [arrayIndex]);
					if (tmpIntResult == 0) 
					{
						boxElements [0].color = lightRed;
						boxElements [1].enabled = true;
						boxElements [1].sprite = incorrectWhiteImageFaded;
					} 
					else 
					{
						boxElements [0].color = lightGreen;
						boxElements [1].enabled = true;
						boxElements [1].sprite = correctWhiteImageFaded;
					}
					arrayIndex = arrayIndex + 1;
				}
				i = i + 1;
			}
		}
	}

	private void UpdateAllElementActivity ()
	{
		//Check and save previous element activities from PlayerPrefs
		SetPreviousElementActivity ();
		//Update all of the element activity UI
		foreach (PeriodicTable.Element periodicElement in PeriodicTable.Elements) 
		{
			UpdateElementActivity (periodicElement, changeActivity: false);
		}
	}

	public void UpdateMenuDisplayedHighScore ()
	{
		//Changes the score based on the selected level
		if (currentMenu == 4 || currentMenu == 10) 
		{
			int currentPage;
			if (currentMenu == 10) 
			{
				//Special case for custom
				currentPage = 0;
			}
			else 
			{
				currentPage = m4_Scroller.GetComponent<ScrollSnapRect> ()._currentPage;
			}

			Level.PeriodicTableSpecs pageLevel = levels [currentPage];
			string highScoreID = getCurrentHighScoreID (pageLevel);
			if (PlayerPrefs.HasKey (highScoreID)) {
				int[] currentHighScore = getHighScore (highScoreID);
				// The high score array holds correct, wrong and seconds. If both counts are 0 this
				// divides 0 by 0 and gives NaN.
				float percent = (float)currentHighScore [0] / (currentHighScore [0] + currentHighScore [1]);
				string timeStr = ConvertSecToMinSec (currentHighScore [2]);

				string percentStr;
				//Adjusts for arabic
				if (currentLanguage == arabic) 
				{
					percentStr = ((int)(percent * 100f)) + "٪";
					percentStr = ArabicFixer.Fix (percentStr);
					timeStr = ArabicFixer.Fix (timeStr);
				} 
				else 
				{
					percentStr = percent.ToString ("P0");
				}

				//Since the beginner has a special case besides the standard %xx
				if (pageLevel.levelNum == 0) 
				{
					// Level 0 shows a raw count such as "7/10" instead of a percent.
					m4_HighScore_Percent.GetComponent<TextMeshProUGUI> ().text = "" + currentHighScore [0] + "/" + (currentHighScore [0] + currentHighScore [1]);
				} 
				else 
				{
					m4_HighScore_Percent.GetComponent<TextMeshProUGUI> ().text = percentStr;
				}
				m4_HighScore_Time.GetComponent<TextMeshProUGUI> ().text = timeStr;
				m4_HighScore.SetActive (true);
			} 
			else 
			{
				//Turn off highscore before things start as if there is no highscore for that level
				m4_HighScore.SetActive (false);
			}

			if (currentMenu == 4) 
			{
				//Special case for beginner and others so that it says "Select" and not "Start" since it's entering a different menu
				if (currentPage == 0) 
				{
					m4_Select_Text.SetActive (true);
					m4_Start_Text.SetActive (false);
				} 
				else 
				{
					m4_Select_Text.SetActive (false);
					m4_Start_Text.SetActive (true);
				}
			}
				
		}
	}

	private void UpdateElementActivity(PeriodicTable.Element thisElement, bool changeActivity)
	{
		//Updates the activity and the visual UI of the given element
		bool elementShouldBeInactive = true;
		// With changeActivity true the current state is flipped and saved. With false the current
		// state is only drawn.
		if (changeActivity) 
		{
			elementShouldBeInactive = thisElement.IsToBeTested;
		} 
		else 
		{
			elementShouldBeInactive = !thisElement.IsToBeTested;
		}

		if (elementShouldBeInactive) 
		{
			//Turn inactive
			if (changeActivity) 
			{
				thisElement.IsToBeTested = false;
				// This is saved per format, per type and per element, so each quiz combination
				// remembers its own selection.
				PlayerPrefs.SetInt (GetPreviousElementActivityKey (thisElement), 0);
			}
		
			//UI
			TextMeshProUGUI[] fourTexts = thisElement.MenuElementCustom.GetComponentsInChildren<TextMeshProUGUI> ();
			foreach (TextMeshProUGUI text in fourTexts) 
			{
				text.color = inactiveBlack;
			}
			fourTexts [0].color = inactiveBlack;
			// Passing true includes inactive children, so index 0 must be the box image even when
			// other children are hidden.
			Image[] images = thisElement.MenuElementCustom.GetComponentsInChildren<Image> (true);
			//Set the box to not filled
			images [0].sprite = inactiveBoxSpriteCustom;
			//Set the box color
			images [0].color = thisElement.Category.BoxColors [2];
		} 
		else 
		{
			//Turn active
			if (changeActivity) 
			{
				thisElement.IsToBeTested = true;
				PlayerPrefs.SetInt (GetPreviousElementActivityKey (thisElement), 1);
			}

			//UI
			TextMeshProUGUI[] fourTexts = thisElement.MenuElementCustom.GetComponentsInChildren<TextMeshProUGUI> ();
			foreach (TextMeshProUGUI text in fourTexts) 
			{
				//Set text to dark
				text.color = black;
			}
			Image[] images = thisElement.MenuElementCustom.GetComponentsInChildren<Image> (true);
			//Set the box to filled
			images [0].sprite = activeBoxSpriteCustom;
			//Set the box color
			images [0].color = thisElement.Category.BoxColors [0];
		}
	}

	private void ChangeElementActivity(PeriodicTable.Element clickedElement)
	{
		//Update the element UI's
		UpdateElementActivity (clickedElement, true);
		//Do the animation
		StartCoroutine (ClickSmallButtonLerp (clickedElement.MenuElementCustom, 0.9f, 8f));
	}

	private void SetPreviousElementActivity  ()
	{
		//Loads the previous element activity and saves it in the PeriodicTable object
		foreach (PeriodicTable.Element periodicElement in PeriodicTable.Elements) 
		{
			int prevElementActivity = GetPreviousElementActivity (periodicElement);
			if (prevElementActivity == 0) 
			{
				//Not active
				periodicElement.IsToBeTested = false;
			} 
			else 
			{
				//Active
				periodicElement.IsToBeTested = true;
			}
		}
	}

	public void ClickElementToChangeActivityCustomMenu (PeriodicTable.Element thisElement)
	{
		//Updates the activity of the element given
		PlayChangeButtonActivityAudio ();
		ChangeElementActivity (thisElement);
	}

	private int GetPreviousElementActivity (PeriodicTable.Element thisElement)
	{
		//Loads the previous value from PlayerPrefs and returns it or sets it to 1 if its the first time being loaded
		int output = 0;
		string key = GetPreviousElementActivityKey (thisElement);

		if (PlayerPrefs.HasKey (key)) 
		{
			output = PlayerPrefs.GetInt (key, 0);
		} 
		else 
		{
			//initializes to true or false depending on the atomic number.  First 20 are on, the rest are off.
			if (thisElement.AtomicNumber < 21) 
			{
				output = 1;
			} 
			else 
			{
				output = 0;
			}
		}
		return output;
	}

	private string GetPreviousElementActivityKey (PeriodicTable.Element thisElement)
	{
		//Returns the key for the given element based on the current game format and type
		string key = currentGameFormat.abbreviation + ":" + currentGameType.abbreviation + ":" + thisElement.AtomicNumber + ":IsActive";
		return key;
	}

	public void ClickRestart ()
	{
		if (canClickButtons)
		{
			StartCoroutine (ShowMenu (nextMenu: 0, thisButtonTransition: ButtonTransition.Large, thisButton: e_Restart));
		}
	}

	private IEnumerator PeriodicTableQuestionElementFadeIn()
	{
		//Waits and then fades in the element
		InitializeQuestionElement();

		//If the first time, there isn't as much waiting
		if (currentQuestionNum == 1) 
		{
			yield return new WaitForSeconds (0.25f);
		} 
		else 
		{
			yield return new WaitForSeconds (0.7f);
		}

		questionElement.SetActive (true);
		yield return QuestionElementFadeInOut(questionElement, true, 5f);
	}
	
	private IEnumerator StartQuiz()
	{
		SaveScrollerPositions();

		menu0_quiz.enabled = true;
		q_Objects.enabled = true;
		// This is reset at the start of every quiz so a high score from an earlier quiz does not
		// carry over.
		isNewHighScore = false;

		//Start UI depending on what type of game
		if (currentGameFormat == periodicTableGameFormat) 
		{
			q_periodicTableQuizParent.GetComponent<Canvas> ().enabled = true;
			multipleChoice.enabled = false;
			q_textInputQuiz.SetActive (false);
			questionElement.SetActive (false);
			q_ZoomButton.SetActive (true);
			//Start Timer
			timer.SetActive (true);
			yield return StartQuizPeriodicTable ();
		} 
		else if (currentGameFormat == multipleChoiceGameFormat) 
		{
			q_periodicTableQuizParent.GetComponent<Canvas> ().enabled = false;
			q_ZoomButton.SetActive (false);
			multipleChoice.enabled = true;
			q_textInputQuiz.SetActive (false);
			yield return StartQuizMultipleChoice ();
		}
		else if (currentGameFormat == textInputGameFormat) 
		{
			q_periodicTableQuizParent.GetComponent<Canvas> ().enabled = false;
			q_ZoomButton.SetActive (false);
			multipleChoice.enabled = false;
			q_textInputQuiz.SetActive (true);
			yield return StartQuizTextInput ();
		}

		yield return null;
	}

	public IEnumerator MenuButtonTransitionOut(GameObject clickedButton)
	{
		yield return MenuButtonFade (clickedButton, false);
		if (currentMenu == 0) 
		{
			//Always turn off other canvas's
			menu4.enabled = false;
		}
	}

	private IEnumerator IAPproductFade(GameObject thisGameObj, bool isFadeIn = true)
	{
		float initialAlphaTxt = 0;
		float finalAlphaTxt = 1;
		float initialAlphaImg = 0;
		float finalAlphaImg = 0.75f;
		thisGameObj.SetActive (true);

		// A fade-out reverses both ranges. Images only reach 0.75 alpha, while text reaches full.
		if (isFadeIn == false) {
			initialAlphaTxt = 1;
			finalAlphaTxt = 0;
			initialAlphaImg = 0.75f;
			finalAlphaImg = 0;
		}

		//Fade in UI
		float speed = 2.5f;
		StartCoroutine (Transitions.FadeImageLerp (thisGameObj, initialAlphaImg, finalAlphaImg, speed));

		var txtObjs = thisGameObj.GetComponentsInChildren<TextMeshProUGUI> ();
		foreach (var txtObj in txtObjs) 
		{
			StartCoroutine (Transitions.FadeTextMeshLerp (txtObj.gameObject, initialAlphaTxt, finalAlphaTxt, speed));
		}

		//Initial pause
		yield return null;
	}

	public IEnumerator MenuButtonFade(GameObject buttonObj, bool isFadeIn, bool isInstant = false)
	{	
		//default is fadeOut
		float startFade = 1f;
		float endFade = 0f;
		float startScale = 1f;
		float endScale = 0.8f;
		float speed = 10f;
		// A fade-in grows from 0.4 at speed 4. A fade-out shrinks to 0.8 at speed 10, so exits are
		// faster than entries.
		if (isFadeIn) 
		{
			startFade = 0f;
			endFade = 1f;
			startScale = 0.4f;
			endScale = 1f;

			speed = 4f;
		}

		//Get all image and text element components for lerping
		Image[] imgsInButton = buttonObj.GetComponentsInChildren<Image>();
		TextMeshProUGUI[] txtsInButton = buttonObj.GetComponentsInChildren<TextMeshProUGUI>();

		if (isInstant == false) 
		{
			for (int i = 0; i < imgsInButton.Length; i++) 
			{
				StartCoroutine (Transitions.FadeImageLerp (imgsInButton [i].gameObject, startFade, endFade, speed));
			}
			for (int j = 0; j < txtsInButton.Length; j++) 
			{
				StartCoroutine (Transitions.FadeTextMeshLerp (txtsInButton [j].gameObject, startFade, endFade, speed));
			}

			// Only the scale is awaited. The fades run at the same speed, so they finish at about
			// the same time.
			yield return StartCoroutine (Transitions.ScaleLerp (buttonObj, startScale, endScale, speed));
		} 
		else if (isInstant == true) 
		{
			for (int i = 0; i < imgsInButton.Length; i++) 
			{
				imgsInButton [i].color = new Color (imgsInButton [i].color.r, imgsInButton [i].color.g, imgsInButton [i].color.b, endFade);
			}
			for (int j = 0; j < txtsInButton.Length; j++) 
			{
				txtsInButton [j].color = new Color (txtsInButton [j].color.r, txtsInButton [j].color.g, txtsInButton [j].color.b, endFade);
			}
			buttonObj.GetComponent<RectTransform>().localScale = new Vector3(endScale, endScale);
		}


		yield return null;
	}


	public IEnumerator MenuButtonTransitionIn()
	{
		switch (currentMenu) 
		{
		case 1:
			//Fade in button
			yield return MenuButtonFade (m1_Start_Button, true);
			break;
		case 2:
			//Fade in button
			yield return MenuButtonFade (m2_Select_Button, true);
			break;
		case 3:
			//Fade in button
			yield return MenuButtonFade (m3_Select_Button, true);
			break;
		case 4:
			//Fade in button
			yield return MenuButtonFade (m4_Start_Button, true);
			break;
		case 5:
				// The first two branches cover every case, so the error messages further down are
				// never reached.
				if (purchaser.IsInitialized())
				{
					yield return IAPmenuFadeIn();
				}
				else if (!purchaser.IsInitialized())
				{
					yield return ShowInitializationError (gameTranslations.failedToConnectToAppStore);
				}
				else if (purchaser.IsProductAvailableForPurchase())
				{
					yield return ShowInitializationError (gameTranslations.productNotCurrentlyAvailable);
				}
				else
				{
					yield return ShowInitializationError ("Unknown Error");
				}
			break;
		case 6:
			//Shows the end score screen only if it isn't the back or menu buttons that are clicked
			if (hasShownEndScoreTransition == false) 
			{
				yield return EndScoreTransition ();
			}

			yield return MenuButtonFade (e_Restart, true);
			break;

		case 7:
			//Fade in button
			yield return MenuButtonFade (m7_Select_Button, true);
			break;
		case 10:
			//Fade in button
			yield return MenuButtonFade (m10_StartQuiz_Button, true);
			break;
		case 11:
			//Shows the past results
			yield return PastResultsTransition ();
			break;
		default:
			break;
		}
		yield return null;
	}

	private IEnumerator IAPmenuFadeIn()
	{
		//Update the UI
		currentlyShowingConnectingToAppStore = false;
		SetIAPDescriptionAndCost ();

		//Deactivate text objects
		m5_IAP_Product.SetActive(true);
		m5_IAP_PurchaseResult.SetActive(false);

		m5_IAP_Restore.SetActive(false);
		//Fade in buy
		m5_IAP_Buy.SetActive (true);
		// Buy fades in without waiting. Restore starts 0.1 s later, which staggers the two
		// buttons.
		StartCoroutine(MenuButtonFade (m5_IAP_Buy, true));

		yield return new WaitForSeconds(0.1f);
		//Wait and then fade restore
		m5_IAP_Restore.SetActive (true);
		yield return MenuButtonFade (m5_IAP_Restore, true);
	}

	private IEnumerator ShowInitializationError(string errorMessage)
	{
		//Deactivate buttons
		m5_IAP_Product.SetActive(false);
		m5_IAP_Restore.SetActive(false);
		m5_IAP_Buy.SetActive(false);

		//Show result
		m5_IAP_PurchaseResult.SetActive(true);

		TextMeshProUGUI resultText = m5_IAP_PurchaseResult.GetComponentInChildren<TextMeshProUGUI>();

		resultText.text = errorMessage;

		//Fades the text
		yield return Transitions.FadeTextLerp(resultText.gameObject, 0f, 1f, 5f);
		//Wait
		yield return new WaitForSeconds(1f);
		//Fades the text
		yield return Transitions.FadeTextLerp(resultText.gameObject, 1f, 0f, 5f);

		// After the error is shown, the app navigates back automatically, so the user never stays
		// on a menu without buttons.
		StartCoroutine (ClickBackButtonIE ());
	}

	public void ClickBuy()
	{
		if (canClickButtons)
		{
			StartCoroutine (ShowConnectingToAppStoreIE (isRestore: false));
		}
	}

	public void ClickRestore()
	{
		if (canClickButtons)
		{
			StartCoroutine (ShowConnectingToAppStoreIE (isRestore: true));
		}
	}

	private IEnumerator ShowConnectingToAppStoreIE(bool isRestore)
	{
		//Show connecting to app store
		currentlyShowingConnectingToAppStore = true;
		// Clicks are blocked while the fade-out and the "connecting" text play, which prevents a
		// second Buy or Restore request.
		canClickButtons = false;

		//Hide Buy and Restore Button
		if (isRestore) 
		{
			yield return IAPMenuFadeOut (m5_IAP_Restore, m5_IAP_Buy);
		} 
		else 
		{
			yield return IAPMenuFadeOut (m5_IAP_Buy, m5_IAP_Restore);
		}

		//Wait
		yield return new WaitForSeconds(0.2f);
		//Show result
		m5_IAP_PurchaseResult.SetActive(true);

		TextMeshProUGUI resultText = m5_IAP_PurchaseResult.GetComponentInChildren<TextMeshProUGUI>();

		resultText.text = gameTranslations.connectingToAppStore;

		//Fades the text
		yield return Transitions.FadeTextLerp(resultText.gameObject, 0f, 1f, 5f);

		//Purchase it
		canClickButtons = true;

		if (isRestore) 
		{
			purchaser.RestorePurchases ();
		} 
		else 
		{
			purchaser.BuyNonConsumable ();
		}

	}
}
