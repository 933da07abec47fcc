/*
 * Drives the quiz's menu flow, the remove-ads purchase screen, banner ads with their consent
 * setting, and the end-of-level results screen. Button handlers check canClickButtons and start
 * the ShowMenu coroutine. ShowMenu clears that flag, plays the button animation, turns off every
 * canvas, enables the one for the next menu, sets banner visibility and finally restores the flag.
 * DisplayEndScreen fills the results grid and opens the end menu. EndScoreTransition then reveals
 * the score and the end-screen controls in stages, and sets hasShownEndScoreTransition so later
 * visits to the end menu show those controls at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;
using ArabicSupport;

using GoogleMobileAds;
using GoogleMobileAds.Api;
using UnityEngine.Purchasing;

using static GameTranslations;

using static PeriodicTable;

public partial class GameController : MonoBehaviour
{
	#region Update BackButton and Show/Hide Canvases
	/// <summary>
	/// Handles the result of a remove-ads purchase or restore. The ad and content setup runs on
	/// success whether or not the purchase menu is open; the animation runs only while menu 5 is
	/// showing its connecting state.
	/// </summary>
	public IEnumerator ShowPurchaseResult(bool isSuccessful, string resultString)
	{
		if (isSuccessful)
		{
			// InitializeAds only starts a coroutine that waits 0.1 seconds before it reads
			// enableAds. InitializeContentDependingOnIAP therefore runs first, and the banners are
			// rebuilt or destroyed according to the state after the purchase.
			InitializeAds();
			InitializeContentDependingOnIAP();
		}

		// Hides the product, restore and buy controls so the result text has the panel to itself.
		if (currentMenu == 5 && currentlyShowingConnectingToAppStore)
		{
			m5_IAP_Product.SetActive(false);
			m5_IAP_Restore.SetActive(false);
			m5_IAP_Buy.SetActive(false);
			m5_IAP_PurchaseResult.SetActive(true);

			TextMeshProUGUI resultText = m5_IAP_PurchaseResult.GetComponentInChildren<TextMeshProUGUI>();

			// Fades the current text out, swaps in the result message, fades it back in, holds it
			// for 0.6 seconds and fades it out again.
			yield return Transitions.FadeTextLerp(resultText.gameObject, 1, 0, 3.0f);
			yield return new WaitForSeconds(0.2f);

			resultText.text = resultString;
			yield return Transitions.FadeTextLerp(resultText.gameObject, 0, 1, 3.0f);

			if (isSuccessful)
			{
				yield return new WaitForSeconds(0.6f);
				yield return Transitions.FadeTextLerp(resultText.gameObject, 1, 0, 3.0f);

				// Checked again after the fades, so if the connecting flag was cleared during the
				// animation, the follow-up navigation is skipped.
				if (currentlyShowingConnectingToAppStore)
				{
					StartCoroutine(ShowMenu((int)MenuNum.Home));
				}
			}

			else
			{
				yield return new WaitForSeconds(0.6f);
				yield return Transitions.FadeTextLerp(resultText.gameObject, 1, 0, 3.0f);

				if (currentlyShowingConnectingToAppStore)
				{
					// A failed purchase returns to the purchase menu so the player can retry; a
					// successful one goes to the home menu instead.
					StartCoroutine(IAPmenuFadeIn());
				}
			}
		}
	}

	/// <summary>
	/// Waits for the clicked button to fade, then fades the other button's image and text together
	/// and waits on the text. The product text fade is started without waiting. All three purchase
	/// panels are deactivated at the end.
	/// </summary>
	private IEnumerator IAPMenuFadeOut(GameObject clickedButton, GameObject otherButton)
	{
		yield return MenuButtonFade(clickedButton, false, false);
		StartCoroutine(ProductTextsFade(false));

		Image m5_IAP_OtherImage = otherButton.GetComponentInChildren<Image>();
		TextMeshProUGUI m5_IAP_OtherText = otherButton.GetComponentInChildren<TextMeshProUGUI>();

		StartCoroutine(Transitions.FadeImageLerp(m5_IAP_OtherImage.gameObject, 1, 0, 3.0f));
		yield return Transitions.FadeTextLerp(m5_IAP_OtherText.gameObject, 1, 0, 3.0f);

		m5_IAP_Product.SetActive(false);
		m5_IAP_Restore.SetActive(false);
		m5_IAP_Buy.SetActive(false);
	}

	/// <summary>
	/// Fades every text under the product panel between alpha 0 and 1 at speed 3.5. It then sets
	/// the panel active for a fade-in and inactive for a fade-out.
	/// </summary>
	private IEnumerator ProductTextsFade(bool isFadeIn)
	{
		TextMeshProUGUI[] productTexts = m5_IAP_Product.GetComponentsInChildren<TextMeshProUGUI>();
		float initialAlpha = 0;
		float finalAlpha = 1;
		float speed = 3.5f;

		if (!isFadeIn)
		{
			initialAlpha = 1;
			finalAlpha = 0;
		}

		// All texts but the last are started as parallel coroutines. Only the last is awaited, and
		// since every text uses the same speed, the group finishes at about the same time. With no
		// texts the loops do nothing and only the panel's active state changes.
		for (int i = 0; i < productTexts.Length; i++)
		{
			if (i == productTexts.Length - 1)
			{
				yield return Transitions.FadeTextLerp(productTexts[i].gameObject, initialAlpha, finalAlpha, speed);
			}

			else
			{
				StartCoroutine(Transitions.FadeTextLerp(productTexts[i].gameObject, initialAlpha, finalAlpha, speed));
			}
		}

		// After a fade-out, alpha is set back to 1 before the panel is deactivated, so the texts
		// are not left invisible the next time the panel is enabled.
		if (!isFadeIn)
		{
			for (int i = 0; i < productTexts.Length; i++)
			{
				Color productTextColor = productTexts[i].color;
				productTextColor.a = 1;
				productTexts[i].color = productTextColor;
			}
		}

		m5_IAP_Product.SetActive(isFadeIn);
		yield return null;
	}

	/// <summary>
	/// Scales the back button to 1 (shown) or 0 (hidden). Does nothing during auto play.
	/// </summary>
	private void BackButtonTransition(bool isBackButtonOn)
	{
		if (!isAutoPlay)
		{
			if (isBackButtonOn)
			{
				// Any running scale coroutine is stopped first so two lerps never fight over the
				// scale. The new lerp starts from the current x scale, so reversing halfway
				// through continues from where the button is.
				if (backButtonTransitionIE != null)
				{
					StopCoroutine(backButtonTransitionIE);
				}

				backButtonTransitionIE = Transitions.ScaleLerp(
					backButton,
					backButton.GetComponent<RectTransform>().localScale.x,
					1,
					3.5f);

				StartCoroutine(backButtonTransitionIE);
			}

			else
			{
				if (backButtonTransitionIE != null)
				{
					StopCoroutine(backButtonTransitionIE);
				}

				backButtonTransitionIE = Transitions.ScaleLerp(
					backButton,
					backButton.GetComponent<RectTransform>().localScale.x,
					0,
					3.5f);

				StartCoroutine(backButtonTransitionIE);
			}
		}
	}

	/// <summary>
	/// Fills the three product texts in hierarchy order from the catalog strings for the
	/// non-consumable product: index 0 is the description and indexes 1 and 2 are copied as they
	/// are.
	/// </summary>
	private void SetIAPDescriptionAndCost()
	{
		TextMeshProUGUI[] m5_IAP_ProductTexts = m5_IAP_Product.GetComponentsInChildren<TextMeshProUGUI>();
		string[] iapStringsFromCatalog = purchaser.GetProductDescriptionAndCost(Purchaser.kProductIDNonConsumable);

		// Keeps only the part of the description before the first '(' and trims trailing spaces.
		// For example, "Remove Ads (Quiz)" becomes "Remove Ads"; text without '(' is kept whole.
		string shortDescription = iapStringsFromCatalog[0].Split(new[] { '(' })[0].TrimEnd();
		m5_IAP_ProductTexts[0].text = shortDescription;
		m5_IAP_ProductTexts[1].text = iapStringsFromCatalog[1];
		m5_IAP_ProductTexts[2].text = iapStringsFromCatalog[2];
	}

	/// <summary>
	/// Plays the menu sound, then animates the pressed button. Large waits for the button's exit
	/// transition and then starts its fade without waiting. Small shrinks it to 0.9 at speed 8. Any
	/// other value plays only the sound.
	/// </summary>
	private IEnumerator MenuButtonClick(GameObject clickedButton, ButtonTransition thisButtonTransition)
	{
		PlayChangeMenuAudio();

		if (thisButtonTransition == ButtonTransition.Large)
		{
			yield return MenuButtonTransitionOut(clickedButton);
			StartCoroutine(MenuButtonFade(clickedButton, true, true));
		}

		else if (thisButtonTransition == ButtonTransition.Small)
		{
			yield return ClickSmallButtonLerp(clickedButton, 0.9f, 8.0f);
		}
	}

	// ----------------------------- SHOW MENU FUNCTION --------------------------//
	/// <summary>
	/// This function handles all menu transitions.
	/// </summary>
	/// <param name="nextMenu">Indicates the next menu to transition to.</param>
	/// <param name="thisButtonTransition">Indicates the animation that should take place on the button being pressed if any at all.</param>
	/// <param name="thisButton">This indicates the button being animated, if the menu transition is triggered by a button.</param>
	/// <param name="isStart">This indicates whether or not this is being invoked when the scene begins.</param>
	/// <returns></returns>
	IEnumerator ShowMenu(
		int nextMenu,
		ButtonTransition thisButtonTransition = ButtonTransition.None,
		GameObject thisButton = null,
		bool isStart = false)
	{
		// Every public button handler checks this flag, so a second tap while a transition runs is
		// ignored until the flag is set true again at the end.
		canClickButtons = false;

		if (thisButtonTransition != ButtonTransition.None && thisButton != null)
		{
			yield return MenuButtonClick(thisButton, thisButtonTransition);
		}

		// Either indicates that even during menu transitions, the background elements continue moving down, or...
		// infinitely moving elements are put into static positions.
		if (nextMenu == 0)
		{
			// Menu 0 is the in-game screen, where the background elements are stopped. Any other
			// menu starts them moving only if they are not already moving, so repeat calls do not
			// restart them.
			StopMovingElementsDown();
		}

		else if (!moveBackgroundElementsDown)
		{
			MoveBackgroundElementsDown(isStart);
		}
		// End 'Either indicates that even during menu transitions, the background elements continue moving down, or...

		previousMenu = currentMenu;
		// previousMenu is recorded before the switch because several branches and the steps after
		// it read it.
		currentMenu = nextMenu;

		// Each menu is shown by turning off every canvas and then enabling only the canvas the
		// matching case selects.
		foreach (Canvas canvas in canvases)
		{
			canvas.enabled = false;
		}

		// Hide the following end screen buttons while the transitions happen.
		e_RateApp.SetActive(false);
		m1_RateApp.SetActive(false);
		m4_HighScore.SetActive(false);
		// These shared buttons are reset to visible here, and each case below hides the ones its
		// menu does not use.
		backButton.SetActive(true);
		settingsButton.SetActive(true);
		pastResultsButton.SetActive(true);

		// Hide this end of level particle effect until showing the end screen.
		e_newHighScore.SetActive(false);

		switch (currentMenu)
		{
			// Start Screen.
			case 1:
				backButton.SetActive(false);
				pastResultsButton.SetActive(false);
				menu1.enabled = true;

				ShowBannerAdTop(false);
				ShowBannerEndOfLevel(false);

				if (!isStart)
				{
					// The rate-app prompt is skipped on the first menu shown at scene start and
					// offered on later returns to the start screen.
					ShowRateApp();
				}
				break;

			// Select question type.
			case 2:
				pastResultsButton.SetActive(false);
				menu2.enabled = true;

				ShowBannerAdTop(true);
				ShowBannerEndOfLevel(false);
				break;

			// Select game type.
			case 3:
				pastResultsButton.SetActive(false);
				menu3.enabled = true;

				ShowBannerAdTop(true);
				ShowBannerEndOfLevel(false);
				break;

			// Select level.
			case 4:
				// The level menu refreshes its displayed high score each time it opens.
				UpdateMenuDisplayedHighScore();
				menu4.enabled = true;

				ShowBannerAdTop(true);
				ShowBannerEndOfLevel(false);
				break;

			// Remove Ads menu.
			case 5:
				pastResultsButton.SetActive(false);
				menu5_IAP.enabled = true;
				settingsButton.SetActive(false);

				ShowBannerAdTop(true);
				ShowBannerEndOfLevel(false);
				break;

			// End of level menu.
			case 6:
				menu6_end.enabled = true;

				ShowBannerAdTop(false);

				// Only show these end screen elements once the end score transition has been shown.
				if (hasShownEndScoreTransition)
				{
					ShowBannerEndOfLevel(true);

					if (isNewHighScore)
					{
						e_newHighScore.SetActive(true);
					}

					else if (showRateAppButton)
					{
						e_RateApp.SetActive(true);
					}
				}
				break;

			// Change language.
			case 7:
				pastResultsButton.SetActive(false);
				menu7_languageSettings.enabled = true;
				settingsButton.SetActive(false);

				ShowBannerAdTop(true);
				ShowBannerEndOfLevel(false);
				break;

			// Settings menu.
			case 8:
				pastResultsButton.SetActive(false);
				menu8_settings.enabled = true;
				settingsButton.SetActive(false);

				ShowBannerAdTop(true);
				ShowBannerEndOfLevel(false);
				break;

			// Ad personalization consent menu.
			case 9:
				// If ads are enabled and the user is required to give ad consent...
				// Yet still has not obtained ad consent...
				// And this player is trying to accept the consent agreement...
				if (enableAds && requiresConsent && isShowPersonalizedAds == null)
				{
					// While consent is still needed and no choice is stored, the back button is
					// hidden, so the player has to choose before leaving this menu.
					backButton.SetActive(false);
				}

				pastResultsButton.SetActive(false);
				menu9_adConsent.enabled = true;
				settingsButton.SetActive(false);

				ShowBannerAdTop(false);
				ShowBannerEndOfLevel(false);
				break;

			// Custom periodic table quiz menu where player can choose which elements to be tested on.
			case 10:
				UpdateMenuDisplayedHighScore();
				// The element selection is refreshed each time the custom menu opens.
				UpdateAllElementActivity();
				menu10_custom.enabled = true;
				settingsButton.SetActive(true);

				ShowBannerAdTop(true);
				ShowBannerEndOfLevel(false);
				break;

			// Past results menu that displays results from previous attempts at each quiz.
			case 11:
				UpdateHighScoresOnPeriodicTable(0);
				settingsButton.SetActive(true);

				ShowBannerAdTop(false);
				ShowBannerEndOfLevel(false);

				// When opened from the settings menu, the past results button is also hidden.
				if (previousMenu == 8)
				{
					pastResultsButton.SetActive(false);
				}
				break;

			// In-Game Screen.
			case 0:
				pastResultsButton.SetActive(false);
				settingsButton.SetActive(false);

				ShowBannerAdTop(false);
				ShowBannerEndOfLevel(false);
				
				// Starting the quiz is awaited, so canClickButtons stays false until StartQuiz's
				// coroutine returns.
				yield return StartQuiz();
				break;
		}

		if (previousMenu == 7)
		{
			// The language change is applied when the player leaves the language menu, not while
			// they are browsing it.
			gameTranslations.ChangeGameLanguage(currentLanguage);
		}

		if (isStart)
		{
			// At scene start, the start-up animations replace the usual button transition.
			// Returning from the past results menu (11) skips the transition entirely.
			yield return DelayedStartLerps();
		}

		else if (previousMenu != 11)
		{
			yield return StartCoroutine(MenuButtonTransitionIn());
		}

		canClickButtons = true;
	}
	#endregion

	#region Change Language (Menu 7) Button
	public void ButtonLanguageSettings()
	{
		if (canClickButtons)
		{
			StartCoroutine(ShowMenu(7, ButtonTransition.Large, m7_Select_Button));
		}
	}
	#endregion

	#region Start Button Functions
	public void ClickStartMenu1()
	{
		if (canClickButtons)
		{
			// The game mode string is set here before moving to question type selection.
			currentGameMode = "Standard Mode";
			StartCoroutine(ShowMenu(2, ButtonTransition.Large, m1_Start_Button));
		}
	}

	public void ClickSelectMenu2()
	{
		if (canClickButtons)
		{
			// The snapped page of the scroller picks the question format: 0 periodic table, 1
			// multiple choice, 2 text input. Any other page leaves the previous format in place.
			switch (m2_Scroller.GetComponent<ScrollSnapRect>()._currentPage)
			{
				case 0:
					currentGameFormat = periodicTableGameFormat;
					gameTranslations.ChangeQuestionTypeOptions(periodicTableGameFormat);
					break;

				case 1:
					currentGameFormat = multipleChoiceGameFormat;
					gameTranslations.ChangeQuestionTypeOptions(multipleChoiceGameFormat);
					break;

				case 2:
					currentGameFormat = textInputGameFormat;
					gameTranslations.ChangeQuestionTypeOptions(textInputGameFormat);
					break;
			}

			StartCoroutine(ShowMenu(3, ButtonTransition.Large, m2_Select_Button));
		}
	}
	
	public void ClickSelectMenu3()
	{
		if (canClickButtons)
		{
			// Pages 0 to 5 map to the six game types: the first three ask from a name, the last
			// three ask for a name. Other pages keep the previous type.
			switch (m3_Scroller.GetComponent<ScrollSnapRect>()._currentPage)
			{
				case 0:
					currentGameType = nameToAtomicNumber;
					break;
				case 1:
					currentGameType = nameToAtomicSymbol;
					break;
				case 2:
					currentGameType = nameToAtomicWeight;
					break;
				case 3:
					currentGameType = atomicNumberToName;
					break;
				case 4:
					currentGameType = atomicSymbolToName;
					break;
				case 5:
					currentGameType = atomicWeightToName;
					break;
			}

			StartCoroutine(ShowMenu(4, ButtonTransition.Large, m3_Select_Button));
		}
	}

	public void ClickSelectMenu4()
	{
		// Also requires canStartQuiz, because this button can start a quiz directly.
		if (canClickButtons && canStartQuiz)
		{
			int menuToLoad = 0;
			int levelPage = m4_Scroller.GetComponent<ScrollSnapRect>()._currentPage;

			// levels is indexed by the scroller page, so page 2 selects levels[2].
			currentLevel = levels[levelPage];

			// If this is the custom game mode...
			if (currentLevel.levelNum == 0)
			{
				// A level with levelNum 0 is the custom quiz, which opens the element picker (menu
				// 10) instead of starting play.
				menuToLoad = 10;
			}

			else
			{
				menuToLoad = 0;
				currentLevel = levels[levelPage];
			}

			StartCoroutine(ShowMenu(menuToLoad, ButtonTransition.Large, m4_Start_Button));
		}
	}

	public void ClickCustomQuiz()
	{
		if (canClickButtons)
		{
			StartCoroutine(ShowMenu(10, ButtonTransition.Large, m10_StartQuiz_Button));
		}
	}
    #endregion

	#region Past Results Buttons
	public void ClickPastResultsButton()
	{
		if (canClickButtons)
		{
			PlayChangeMenuAudio();
			// The menu that opened past results is saved so Cancel can return there. ShowMenu
			// overwrites previousMenu on every call, so previousMenu alone would not remember it.
			previousMenuBeforePastResultsMenu = currentMenu;
			StartCoroutine(ShowMenu(11));
		}
	}

	public void ClickPastResultsCancel()
	{
		if (canClickButtons)
		{
			PlayBackButtonAudio();
			StartCoroutine(ShowMenu(previousMenuBeforePastResultsMenu));
		}
	}
	#endregion

	#region Menu 10 Functions
	public void ClickSelectMenu10()
	{
		if (canClickButtons && canStartQuiz)
		{
			GenerateCustomQuestionList();

			// With no elements selected, menu 10 is reshown instead of starting an empty quiz.
			if (currentLevel.questions.Length > 0)
			{
				StartCoroutine(ShowMenu(0, ButtonTransition.Large, m10_StartQuiz_Button));
			}

			else
			{
				StartCoroutine(ShowMenu(10, ButtonTransition.Large, m10_StartQuiz_Button));
			}
		}
	}

	/// <summary>
	/// Generates the custom question list.
	/// </summary>
	private void GenerateCustomQuestionList()
	{
		// Walks the periodic table in order and keeps the 1-based position of each element marked
		// for testing. If the first and third elements are selected, the list is {1, 3}. Readers
		// such as PopulateEndResultsScroller subtract 1 to index Elements.
		List<int> elementList = new List<int>();

		int elementIndex = 0;

		foreach (Element e in PeriodicTable.Elements)
		{
			elementIndex += 1;

			if (e.IsToBeTested)
			{
				elementList.Add(elementIndex);
			}
		}

		// The custom selection is wrapped as a level numbered 0, the same number ClickSelectMenu4
		// uses to detect the custom quiz.
		Level.PeriodicTableSpecs customLevel = new Level.PeriodicTableSpecs(
			levelNum: 0,
			questions: elementList.ToArray());

		currentLevel = customLevel;
	}
	#endregion

	#region Select (Menu 7) Button
	/// <summary>
	/// Only used for the language selection menu.
	/// </summary>
	public void ClickSelectLanguageMenu7()
	{
		if (canClickButtons)
		{
			StartCoroutine(ShowMenu((int)MenuNum.Home, ButtonTransition.Large, m7_Select_Button));
		}
	}
	#endregion

	#region Menu 1 Rate the App Button
	public void RateUs()
	{
		// Records under hasClickedRateApp that the player has pressed the rate button, then opens
		// the store page.
		PlayerPrefs.SetInt("hasClickedRateApp", 1);
		Application.OpenURL("market://details?id=com.example.periodictablequiz");
	}
	#endregion

	#region Ads Functions
	/// <summary>
	/// Runs its body once, and only while ads are disabled; isMenuAdjustedForNoAds stops later
	/// calls from repeating it.
	/// </summary>
	private void AdjustMenuForAds()
	{
		if (!enableAds && !isMenuAdjustedForNoAds)
		{
			isMenuAdjustedForNoAds = true;

			// Setting offsetMax to zero puts each menu scaler's top and right edges on its
			// anchors, removing any top inset.
			Vector2 newOffsetMax = new Vector2(0f, 0f);

			RectTransform m2_ScalerRect = m2_Scaler.GetComponent<RectTransform>();
			m2_ScalerRect.offsetMax = newOffsetMax;

			RectTransform m3_ScalerRect = m3_Scaler.GetComponent<RectTransform>();
			m3_ScalerRect.offsetMax = newOffsetMax;

			RectTransform m4_ScalerRect = m4_Scaler.GetComponent<RectTransform>();
			m4_ScalerRect.offsetMax = newOffsetMax;

			RectTransform m7_ScalerRect = m7_Scaler.GetComponent<RectTransform>();
			m7_ScalerRect.offsetMax = newOffsetMax;

			RectTransform m8_ScalerRect = m8_Scaler.GetComponent<RectTransform>();
			m8_ScalerRect.offsetMax = newOffsetMax;

			RectTransform m10_ScalerRect = m10_Scaler.GetComponent<RectTransform>();
			m10_ScalerRect.offsetMax = newOffsetMax;

			RectTransform m10_BackFadeRect = m10_BackFade.GetComponent<RectTransform>();
			m10_BackFadeRect.localPosition = new Vector3(0, 15);

			// The remove-ads and ad personalization entries in settings are hidden, along with the
			// end-screen ad placement image.
			m8_RemoveAds.SetActive(false);
			m8_AdPersonalization.SetActive(false);

			e_AdPlacement.GetComponent<Image>().enabled = false;

			RectTransform e_ScrollerRect = e_Scroller.GetComponent<RectTransform>();
			// Moves the end-screen results scroller to x = 0 and keeps its current y.
			e_ScrollerRect.localPosition = new Vector3(0f, e_ScrollerRect.localPosition.y);
		}
	}

	private void InitializeAds()
	{
		StartCoroutine(InitializeAdsIE());
	}

	private IEnumerator InitializeAdsIE()
	{
		// The short wait means a call made in the same frame as a state change sees the updated
		// enableAds.
		yield return new WaitForSeconds(0.1f);

		if (enableAds)
		{
			if (!hasAdMobInitialized)
			{
				// The SDK is initialized once per session. The banners, however, are recreated on
				// each call.
				InitializeAdMob();
				Debug.Log("AdMob banner ad:  Initializing...");
				hasAdMobInitialized = true;
			}

			// Any existing banner is destroyed before a new one is requested, so repeated calls do
			// not stack banners. New banners start hidden until ShowMenu or the end screen shows
			// them.
			if (bannerAdTop != null)
			{
				bannerAdTop.Destroy();
			}

			bannerAdTop = RequestBannerView(AdPosition.Top);
			bannerAdTop.Hide();

			if (bannerAdEndOfLevel != null)
			{
				bannerAdEndOfLevel.Destroy();
			}

			bannerAdEndOfLevel = RequestBannerViewAdMobEndAd();
			bannerAdEndOfLevel.Hide();
		}

		else if (!enableAds)
		{
			// With ads disabled, only existing banners are destroyed and none are requested.
			if (bannerAdTop != null)
			{
				bannerAdTop.Destroy();
			}

			if (bannerAdEndOfLevel != null)
			{
				bannerAdEndOfLevel.Destroy();
			}
		}
	}

	/// <summary>
	/// Asks the ads SDK once whether this player must give ad consent, and waits for the answer.
	/// </summary>
	private IEnumerator WaitForRequiresConsent()
	{
		// The request is sent only once. A later call that finds the flag already set returns
		// right away.
		if (!hasRequestRequiresConsentCompleted)
		{
			ConsentInformation.RequestRequiresConsent(isRequired =>
			{
				requiresConsent = isRequired;
				hasRequestRequiresConsentCompleted = true;
			});
		}

		// Yields one frame at a time until the callback has set
		// hasRequestRequiresConsentCompleted.
		while (!hasRequestRequiresConsentCompleted)
		{
			yield return null;
		}
	}

	/// <summary>
	/// The consent menu is shown while consent is required and no choice is stored yet. The consent
	/// buttons store the choice under "showPersonalAds".
	/// </summary>
	private bool IsShowAdConsentMenu()
	{
		// Loads any stored choice into the nullable isShowPersonalizedAds, stored 1 meaning true.
		// Without the key the field keeps its current value.
		if (PlayerPrefs.HasKey("showPersonalAds"))
		{
			isShowPersonalizedAds = PlayerPrefs.GetInt("showPersonalAds") == 1;
		}

		return requiresConsent && isShowPersonalizedAds == null;
	}

	private BannerView RequestBannerView(AdPosition adPosition)
	{
		// Smart banner at the given screen edge; the ad starts loading right away with the current
		// consent setting.
		BannerView bannerView = new BannerView("YOUR_ADMOB_BANNER_ID", AdSize.SmartBanner, adPosition);
		bannerView.LoadAd(CreateAdRequest());

		return bannerView;
	}

	/// <summary>
	/// The end-of-level banner is placed where adPlacementEndOfLevel sits, in density-independent
	/// pixels.
	/// </summary>
	private BannerView RequestBannerViewAdMobEndAd()
	{
		// The placement's world position is truncated to whole pixels, then converted.
		int x = PixelConversion.ConvertPixelsToDP((int)adPlacementEndOfLevel.position.x);
		int y = PixelConversion.ConvertPixelsToDP((int)adPlacementEndOfLevel.position.y);
		BannerView bannerView = new BannerView("YOUR_ADMOB_END_OF_LEVEL_ID", AdSize.MediumRectangle, x, y);
		bannerView.LoadAd(CreateAdRequest());

		return bannerView;
	}

	/// <summary>
	/// Ads are non-personalized ("npa") unless the player agreed to personalized ones.
	/// </summary>
	private AdRequest CreateAdRequest()
	{
		// Only an explicit true gives "0". Both false and null (no choice yet) give "1".
		string nonPersonalized = isShowPersonalizedAds == true ? "0" : "1";

		return new AdRequest.Builder().AddExtra("npa", nonPersonalized).Build();
	}

	/// <summary>
	/// Initializes the ads SDK with the app id and returns that id.
	/// </summary>
	private string InitializeAdMob()
	{
		string appId = "YOUR_ADMOB_APP_ID";

		MobileAds.Initialize(appId);

		return appId;
	}
	#endregion

	#region  Populate The End Results Scroller
	public void PopulateEndResultsScroller()
	{
		// Builds the end-screen grid. It shows one row per question in the order asked, with the
		// question, the answer and correct or incorrect styling, then resizes the content to fit.
		GridLayoutGroup endScreenScrollerGroup = e_Scroll_Content.GetComponent<GridLayoutGroup>();

		float cellHeightPlusSpacing = endScreenScrollerGroup.cellSize.y + endScreenScrollerGroup.spacing.y;

		string fadedTextTag = "<alpha=#66>  ";
		string opaqueTextTag = "<alpha=#FF>";

		// Hiding all element end results will allow them to be looped on for relevant end results only.
		// For example, the results of 'Fluorine' will be the only end result object used for 'atomic symbol only' game modes.
		foreach (Element elem in PeriodicTable.Elements)
		{
			// This disables the end result presentation object.
			elem.EndResult.GameObject.SetActive(false);
		}

		for (int i = 0; i < questionListShuffled.Length; i++)
		{
			Element elem = PeriodicTable.Elements[questionListShuffled[i] - 1];

			// Moving each used result to the end of the sibling list makes the grid show rows in
			// question order, because rows are processed in that order.
			elem.EndResult.GameObject.transform.SetAsLastSibling();

			string endResultQuestion = string.Empty;
			string endResultAnswer = string.Empty;

			// Setting up positions and sizes first.
			if (currentGameType == nameToAtomicNumber || currentGameType == nameToAtomicSymbol || currentGameType == nameToAtomicWeight)
			{
				elem.EndResult.QuestionBackFadeRect.localPosition = new Vector3(-144f, 0f);
				elem.EndResult.QuestionBackFadeRect.sizeDelta = new Vector2(276f, 62f);

				elem.EndResult.AnswerRect.localPosition = new Vector3(119f, 0f);
				elem.EndResult.AnswerRect.sizeDelta = new Vector2(213f, 70f);
			}

			else
			{
				elem.EndResult.QuestionBackFadeRect.localPosition = new Vector3(-207f, 0f);
				elem.EndResult.QuestionBackFadeRect.sizeDelta = new Vector2(150f, 62f);

				elem.EndResult.AnswerRect.localPosition = new Vector3(56f, 0f);
				elem.EndResult.AnswerRect.sizeDelta = new Vector2(340f, 70f);
			}

			if (currentGameType == atomicNumberToName)
			{
				elem.EndResult.Question.alignment = TextAlignmentOptions.Right;
			}

			else
			{
				elem.EndResult.Question.alignment = TextAlignmentOptions.Midline;
			}

			// In text input mode the answer column shows the player's own typed text.
			if (currentGameFormat == textInputGameFormat)
			{
				// The question.
				if (currentGameType == nameToAtomicNumber || currentGameType == nameToAtomicWeight)
				{
					endResultQuestion = GetLocalizedElementName(elem.AtomicNumber);
				}

				else if (currentGameType == nameToAtomicSymbol)
				{
					endResultQuestion = GetLocalizedElementName(elem.AtomicNumber, false);
				}

				else if (currentGameType == atomicNumberToName)
				{
					endResultQuestion = GetLocalizedNumberString(elem.AtomicNumber);
				}

				else if (currentGameType == atomicSymbolToName)
				{
					endResultQuestion = elem.AtomicSymbol;
				}

				else if (currentGameType == atomicWeightToName)
				{
					endResultQuestion = GetLocalizedAtomicWeightString(elem);
				}

				// Full text input answer.
				if (elem.IsMostRecentlyCorrect)
				{
					endResultAnswer = elem.MostRecentTextInput;
				}

				// Full text input answer.
				else
				{
					// An incorrect answer shows the correct answer at full opacity, followed by
					// the player's wrong entry in faded text, using TextMeshPro alpha tags.
					endResultAnswer = opaqueTextTag + GetCurrentAnswerStringTextInputQuiz(elem) + fadedTextTag + elem.MostRecentIncorrectAnswer.MostRecentTextInput;
				}
			}

			// Periodic table or multiple choice game formats.
			else
			{
				// page is the game type's position on menu 3 counted from 1, which is one more
				// than the scroller page used in ClickSelectMenu3.
				switch (currentGameType.page)
				{
					// Atomic number to X.
					case 1:
						// Different formats for this end question and answer.
						endResultQuestion = GetLocalizedElementName(elem.AtomicNumber);

						if (elem.IsMostRecentlyCorrect)
						{
							endResultAnswer = GetLocalizedNumberString(elem.AtomicNumber);
						}

						else
						{
							endResultAnswer = opaqueTextTag + GetLocalizedNumberString(elem.AtomicNumber) + fadedTextTag + GetLocalizedNumberString(elem.MostRecentIncorrectAnswer.AtomicNumber);
						}
						break;

					// Atomic symbol to X.
					case 2:
						endResultQuestion = GetLocalizedElementName(elem.AtomicNumber, false);

						if (elem.IsMostRecentlyCorrect)
						{
							endResultAnswer = elem.AtomicSymbol;
						}

						else
						{
							endResultAnswer = opaqueTextTag + elem.AtomicSymbol + fadedTextTag + elem.MostRecentIncorrectAnswer.AtomicSymbol;
						}
						break;

					// Atomic weight to X.
					case 3:
						endResultQuestion = GetLocalizedElementName(elem.AtomicNumber);

						if (elem.IsMostRecentlyCorrect)
						{
							endResultAnswer = GetLocalizedAtomicWeightString(elem);
						}

						else
						{
							endResultAnswer = opaqueTextTag + GetLocalizedAtomicWeightString(elem) + fadedTextTag + GetLocalizedAtomicWeightString(elem.MostRecentIncorrectAnswer);
						}
						break;

					// X to atomic number.
					case 4:
						endResultQuestion = GetLocalizedNumberString(elem.AtomicNumber);

						if (elem.IsMostRecentlyCorrect)
						{
							// The periodic table format answers by tapping a cell, so it shows the
							// symbol; multiple choice shows the name.
							if (currentGameFormat == periodicTableGameFormat)
							{
								endResultAnswer = elem.AtomicSymbol;
							}

							else
							{
								endResultAnswer = GetLocalizedElementName(elem.AtomicNumber);
							}
						}

						else
						{
							if (currentGameFormat == periodicTableGameFormat)
							{
								endResultAnswer = opaqueTextTag + elem.AtomicSymbol + fadedTextTag + elem.MostRecentIncorrectAnswer.AtomicSymbol;
							}

							else
							{
								endResultAnswer = opaqueTextTag + GetLocalizedElementName(elem.AtomicNumber) + fadedTextTag + GetLocalizedElementName(elem.MostRecentIncorrectAnswer.AtomicNumber, false);
							}
						}
						break;

					// X to atomic symbol.
					case 5:
						endResultQuestion = elem.AtomicSymbol;

						if (elem.IsMostRecentlyCorrect)
						{
							endResultAnswer = GetLocalizedElementName(elem.AtomicNumber, false);
						}

						else
						{
							endResultAnswer = opaqueTextTag + GetLocalizedElementName(elem.AtomicNumber, false) + fadedTextTag + GetLocalizedElementName(elem.MostRecentIncorrectAnswer.AtomicNumber, false);
						}
						break;

					// X to atomic weight.
					case 6:
						endResultQuestion = GetLocalizedAtomicWeightString(elem);

						if (elem.IsMostRecentlyCorrect)
						{
							if (currentGameFormat == periodicTableGameFormat)
							{
								endResultAnswer = elem.AtomicSymbol;
							}

							else
							{
								endResultAnswer = GetLocalizedElementName(elem.AtomicNumber);
							}
						}

						else
						{
							if (currentGameFormat == periodicTableGameFormat)
							{
								endResultAnswer = opaqueTextTag + elem.AtomicSymbol + fadedTextTag + elem.MostRecentIncorrectAnswer.AtomicSymbol;
							}

							else
							{
								endResultAnswer = opaqueTextTag + GetLocalizedElementName(elem.AtomicNumber) + fadedTextTag + GetLocalizedElementName(elem.MostRecentIncorrectAnswer.AtomicNumber, false);
							}
						}
						break;
				}
			}

			string questionNumber = (i + 1).ToString();

			if (currentLanguage == arabic)
			{
				// Arabic text passes through ArabicFixer before display, including the question
				// number.
				questionNumber = ArabicFixer.Fix(questionNumber);
			}

			elem.EndResult.QuestionNumber.text = questionNumber;
			elem.EndResult.Question.text = endResultQuestion;
			elem.EndResult.Answer.text = endResultAnswer;

			// Correct rows get a light green background and a correct icon; incorrect rows get
			// light red and an incorrect icon.
			if (elem.IsMostRecentlyCorrect)
			{
				elem.EndResult.BackgroundImage.color = lightGreen;
				elem.EndResult.CorrectImage.sprite = correctWhiteImageFaded;
			}

			else
			{
				elem.EndResult.BackgroundImage.color = lightRed;
				elem.EndResult.CorrectImage.sprite = incorrectWhiteImageFaded;
			}

			elem.EndResult.GameObject.SetActive(true);
		}

		// Row count is questions divided by columns, rounded up. With 10 questions in 3 columns,
		// 3.33 becomes 4 rows.
		float totalHeight = (float)questionListShuffled.Length / endScreenScrollerGroup.constraintCount;
		int totalHeightInt = (int)totalHeight;
		 
		if (totalHeight > totalHeightInt)
		{
			totalHeightInt += 1;
		}

		// There is one less gap than rows, so one spacing is subtracted. With cell height 70,
		// spacing 10 and 4 rows: 80 × 4 − 10 = 310.
		float scrollerHeight = (cellHeightPlusSpacing * totalHeightInt) - endScreenScrollerGroup.spacing.y;

		RectTransform scrollRect = e_Scroll_Content.GetComponent<RectTransform>();
		scrollRect.sizeDelta = new Vector3(scrollRect.sizeDelta.x, scrollerHeight);
		// The content's y is set to minus half its height, for example −155 for 310.
		float scrollerSizeBasedOffset = scrollerHeight / -2.0f;
		scrollRect.localPosition = new Vector3(0.0f, scrollerSizeBasedOffset);
	}

	private string GetLocalizedNumberString(float thisNumber)
	{
		// Uses the float's default ToString; in Arabic the result also passes through ArabicFixer.
		string localizedString = thisNumber.ToString();

		if (currentLanguage == arabic)
		{
			localizedString = ArabicFixer.Fix(localizedString);
		}

		return localizedString;
	}
	#endregion

	#region  End Score Transition

	private void DisplayEndScreen()
	{
		// Counts the game, stops the timer and keeps its final value before the results grid is
		// filled.
		IncreaseNumOfGamesPlayed();

		StopTimer();
		endTimerVal = timerVal;
		PopulateEndResultsScroller();
		// Cleared before the end menu opens so ShowMenu case 6 holds back the banner, high score
		// and rate-app controls until EndScoreTransition shows them.
		hasShownEndScoreTransition = false;

		StartCoroutine(ShowMenu((int)MenuNum.End));
	}

	private IEnumerator EndScoreTransition()
	{
		// Set at the start, so any later ShowMenu(6), such as returning from past results, shows
		// the end controls straight away.
		hasShownEndScoreTransition = true;

		isNewHighScore = UpdateHighScore();
		e_score.GetComponent<TextMeshProUGUI>().text = UpdateScoreText();

		// ShowRateApp is called before the controls are hidden, so the e_RateApp reveal below
		// reads the showRateAppButton value it produced.
		ShowRateApp();

		// All end-screen parts are hidden and then revealed in stages below.
		e_AdPlacement.SetActive(false);
		e_newHighScore.SetActive(false);
		e_RateApp.SetActive(false);
		pastResultsButton.SetActive(false);
		e_Restart.SetActive(false);
		e_BackFade.SetActive(false);
		settingsButton.SetActive(false);
		e_Scroller.SetActive(false);
		backButton.SetActive(false);
		e_WhiteFade.SetActive(false);
		e_score.SetActive(false);

		adPlacementEndOfLevel.GetComponent<Image>().enabled = false;

		yield return new WaitForSeconds(0.25f);

		// e_WhiteFade & e_score.
		e_WhiteFade.SetActive(true);
		e_score.SetActive(true);
		// The white fade and score fade in while the score grows from 0.75 to full scale. The
		// scale lerp is awaited, so the next stage waits for it.
		StartCoroutine(Transitions.FadeImageLerp(e_WhiteFade, 0f, 1f, 3f));
		StartCoroutine(Transitions.FadeTextMeshLerp(e_score, 0f, 1f, 3f));
		yield return Transitions.ScaleLerp(e_score, 0.75f, 1.0f, 4.0f);

		yield return new WaitForSeconds(0.1f);

		// AdPlacement & e_BackFade.
		e_BackFade.SetActive(true);

		e_AdPlacement.SetActive(true);
		StartCoroutine(Transitions.FadeImageLerp(e_AdPlacement, 0f, 1f, 2.0f));

		yield return Transitions.FadeImageLerp(e_BackFade, 0.0f, 1.0f, 2.0f);

		yield return new WaitForSeconds(0.1f);
		// The end banner is shown only after the back panel has faded in.
		ShowBannerEndOfLevel(true);

		// e_Scroller.
		e_Scroll_Content.GetComponent<RectTransform>().localPosition = new Vector3(0.0f, -5000.0f);
		e_Scroller.SetActive(true);

		yield return new WaitForSeconds(0.15f);

		// A new high score takes priority, so the rate-app prompt is offered only when there is
		// none.
		if (isNewHighScore)
		{
			yield return new WaitForSeconds(0.2f);

			e_newHighScore.SetActive(true);

			StartCoroutine(Transitions.FadeTextMeshLerp(e_newHighScore_Text, 0.0f, 1.0f, 2.5f));
			StartCoroutine(Transitions.FadeImageLerp(e_newHighScore, 0.0f, 1.0f, 2.5f));
		}

		else if (showRateAppButton)
		{
			e_RateApp.SetActive(true);
			StartCoroutine(Transitions.FadeTextLerp(e_RateApp.GetComponentInChildren<TextMeshProUGUI>().gameObject, 0.0f, 1.0f, 2.5f));
			StartCoroutine(Transitions.FadeImageLerp(e_RateApp.GetComponentInChildren<Image>().gameObject, 0.0f, 1.0f, 2.5f));
		}

		pastResultsButton.SetActive(true);

		settingsButton.SetActive(true);

		backButton.SetActive(true);
		StartCoroutine(Transitions.FadeImageLerp(backButton.GetComponent<Image>().gameObject, 0.0f, 1.0f, 2.5f));

		StartCoroutine(Transitions.FadeTextLerp(pastResultsButton.GetComponentInChildren<TextMeshProUGUI>().gameObject, 0.0f, 1.0f, 2.5f));

		// Waits for the settings button fade, then enables e_Restart as the last step.
		yield return Transitions.FadeImageLerp(settingsButton.GetComponent<Image>().gameObject, 0.0f, 1.0f, 2.5f);
		e_Restart.SetActive(true);
	}

	private void IncreaseNumOfGamesPlayed()
	{
		// A missing key reads as 0, so the first finished game stores 1.
		int numOfGamesPlayed = PlayerPrefs.GetInt("NumOfGamesPlayed", 0);
		int newNumOfGamesPlayed = numOfGamesPlayed + 1;

		PlayerPrefs.SetInt("NumOfGamesPlayed", newNumOfGamesPlayed);
	}
	#endregion

	#region  Show Banner Ads

	/// <summary>
	/// Does nothing while the banner has not been created, for example in the first 0.1 seconds
	/// before InitializeAdsIE runs.
	/// </summary>
	public void ShowBannerAdTop(bool showAd)
	{
		if (enableAds)
		{
			if (bannerAdTop != null)
			{
				if (showAd)
				{
					bannerAdTop.Show();
				}

				else
				{
					bannerAdTop.Hide();
				}
			}
		}

		else if (!enableAds && bannerAdTop != null)
		{
			// With ads disabled, a remaining top banner is destroyed instead of hidden.
			bannerAdTop.Destroy();
		}
	}
	#endregion
}
