/*
 * Builds the text of a consent dialog in seven languages. Start fills one dictionary per piece of
 * text, keyed by language name. SetConsentTranslations then picks a language, falls back to
 * English when game_name lacks it, assembles the intro paragraph, and writes that paragraph, the
 * title and three button labels into the assigned TextMeshPro fields. The tables must be filled
 * before any lookup. Every dictionary that SetConsentTranslations reads must hold each key
 * game_name has, because the indexer throws KeyNotFoundException on a missing key.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using TMPro;

public class ConsentTranslations : MonoBehaviour
{

    /// <summary>
    /// Labels assigned in the Inspector. SetConsentTranslations writes to all five on every call,
    /// so each one must be set before it runs, or that call fails partway through.
    /// </summary>
    public TextMeshProUGUI title_Text;
    public TextMeshProUGUI headIntro_Text;
    public TextMeshProUGUI btn0_Text;
    public TextMeshProUGUI btn1_Text;
    public TextMeshProUGUI btn2_Text;

    /// <summary>
    /// Each table maps a language name such as "Spanish" to one piece of text. Keys use the default
    /// case-sensitive string comparer, so "spanish" is not found and takes the English fallback.
    /// </summary>
    private Dictionary<string, string> game_name = new Dictionary<string, string>();
    private Dictionary<string, string> head_intro = new Dictionary<string, string>();
    private Dictionary<string, string> head_question = new Dictionary<string, string>();
    private Dictionary<string, string> change_anytime_text_1 = new Dictionary<string, string>();
    private Dictionary<string, string> change_anytime_text_2 = new Dictionary<string, string>();
    private Dictionary<string, string> change_anytime_text_3 = new Dictionary<string, string>();
    private Dictionary<string, string> btn0 = new Dictionary<string, string>();
    private Dictionary<string, string> btn1 = new Dictionary<string, string>();
    private Dictionary<string, string> btn2 = new Dictionary<string, string>();

    /// <summary>
    /// The tables are filled once, here. A SetConsentTranslations call that runs before this finds
    /// game_name empty, falls back to "English", and then throws when it reads that missing entry.
    /// </summary>
    private void Start()
    {
        InitializeConsentTranslations();
    }

    /// <summary>
    /// Dictionary.Add throws ArgumentException on a key already present, so calling this a second
    /// time on the same instance throws at the first Add in SetGameName and fills nothing more. The
    /// order of the calls does not matter, because each one fills its own table.
    /// </summary>
    public void InitializeConsentTranslations()
    {
        SetGameName();
        SetHeadIntro();
        SetHeadQuestion();
        SetChangeAnytimeText_1();
        SetChangeAnytimeText_3();
        SetBtn0();
        SetBtn1();
        SetBtn2();
    }

    /// <summary>
    /// Every call rewrites all five labels, so switching language only takes another call with the
    /// new name, for example "Italian".
    /// </summary>
    public void SetConsentTranslations(string language)
    {
        // English is the starting value so that unknown names end up there. A null language still
        // throws, because ContainsKey rejects a null key before any fallback can apply.
        var consentLanguage = "English";
        // Only game_name decides the fallback. Any unknown or differently cased name falls back
        // to English.
        if (game_name.ContainsKey(language))
            consentLanguage = language;
        // titleText feeds both the title label and the argument passed to the English-only Format
        // below.
        var titleText = game_name[consentLanguage];
        var noPersonalizedAdsText =  string.Empty;
        // Only English appends the third sentence. For any other language noPersonalizedAdsText
        // stays empty, so the intro ends with the single space added when the paragraph is joined.
        if (consentLanguage == "English")
        {
            // The English text has no {0} placeholder, so Format returns it unchanged and
            // titleText is not inserted into it.
            noPersonalizedAdsText =  string.Format(change_anytime_text_3[consentLanguage], titleText);
        }
        // The layout is intro, blank line, bold question, blank line, settings sentence, one space
        // and the optional sentence. For "Dutch" this gives intro + "\n\n<b>" + question +
        // "</b>\n\n" + settings sentence + " ". Format with no arguments returns its text as is,
        // but a text containing braces would be parsed as a format string.
        var headIntroText = head_intro[consentLanguage] + "\n\n<b>" + head_question[consentLanguage] + "</b>\n\n" + string.Format(change_anytime_text_1[consentLanguage]) + ' ' + noPersonalizedAdsText;
        // <sprite=0> is a TextMeshPro rich-text tag that draws sprite index 0 from the label's
        // sprite asset in front of the title.
        title_Text.text = "<sprite=0> " + titleText;
        headIntro_Text.text = headIntroText;
        // The three labels are read in the same order the buttons are filled: keep relevant ads,
        // see less relevant ads, pay for the ad-free version.
        btn0_Text.text = btn0[consentLanguage];
        btn1_Text.text = btn1[consentLanguage];
        btn2_Text.text = btn2[consentLanguage];    
    }    
    
    
    /// <summary>
    /// These seven keys are the only languages SetConsentTranslations accepts.
    /// </summary>
    void SetGameName() {
        game_name.Add ("English", "Periodic Table Quiz");
        game_name.Add ("French", "Quiz du Tableau Périodique");
        game_name.Add ("German", "Periodensystem Quiz");
        game_name.Add ("Spanish", "Tabla Periódica - Quiz");
        game_name.Add ("Portuguese", "Quiz da Tabela Periódica");
        game_name.Add ("Italian", "Quiz Tavola Periodica");
        game_name.Add ("Dutch", "Periodiek Systeem Quiz");
    }    
    
    /// <summary>
    /// First part of the intro paragraph. The bold question follows it after a blank line.
    /// </summary>
    void SetHeadIntro() {
        //we care about your privacy and data security. We keep this app free by showing ads.
        head_intro.Add ("English", "We care about your privacy and data security. We keep this app free by showing ads.");
        head_intro.Add ("French", "Nous accordons énormément d'importance à la protection de votre confidentialité et à la sécurité de vos données. Les publicités que nous vous montrons dans cette application nous permettent de vous l'offrir gratuitement.");
        head_intro.Add ("German", "Wir kümmern uns um Ihre Privatsphäre und Datensicherheit. Wir halten diese App kostenlos, indem wir Anzeigen schalten.");
        head_intro.Add ("Spanish", "Nos preocupamos por tu privacidad y la seguridad de tus datos. Los anuncios que mostramos en la aplicación nos permiten ofrecerla gratis.");
        head_intro.Add ("Portuguese", "Nós preocupamo-nos com a sua privacidade e segurança dos dados. Mantemos esta aplicação gratuita ao mostrar anúncios.");
        head_intro.Add ("Italian", "Abbiamo a cuore la tua privacy e la sicurezza dei tuoi dati. Gli annunci pubblicitari che mostriamo nell'app ci consentono di offrirla gratuitamente.");
        head_intro.Add ("Dutch", "We hechten veel waarde aan uw privacy en de beveiliging van uw gegevens. Deze app is gratis dankzij de advertenties.");
    }
    
    /// <summary>
    /// Shown in bold, with a blank line above and below it, in the middle of the intro paragraph.
    /// </summary>
    void SetHeadQuestion() {
        head_question.Add ("English", "Can we use your data to tailor ads for you?");
        head_question.Add ("French", "Nos partenaires peuvent-ils continuer à utiliser vos données afin de personnaliser les publicités que vous voyez ?");
        head_question.Add ("German", "Dürfen unsere Partner Ihre Daten weiterhin nutzen, um Anzeigen für Sie maßzuschneidern?");
        head_question.Add ("Spanish", "¿Permites que nuestros colaboradores sigan usando tus datos para personalizar los anuncios que te muestran?");
        head_question.Add ("Portuguese", "Os nossos parceiros podem continuar a utilizar os seus dados para adequar os anúncios a si?");
        head_question.Add ("Italian", "Accetti che i nostri partner continuino a usare i tuoi dati per personalizzare gli annunci pubblicitari che ti vengono mostrati?");
        head_question.Add ("Dutch", "Mogen onze partners uw gegevens blijven gebruiken om advertenties relevant voor u te maken?");
    }
    
    //past of intro text - Right
    void SetChangeAnytimeText_1() {
        //you can change your choice anytime in the app settings.
        change_anytime_text_1.Add ("English", "You can change your choice anytime in the app settings.");
        change_anytime_text_1.Add ("French", "Vous pouvez modifier votre choix à tout moment dans les réglages de l'application.");
        change_anytime_text_1.Add ("German", "Sie können Ihre Auswahl jederzeit in den App-Einstellungen ändern.");
        change_anytime_text_1.Add ("Spanish", "Puedes cambiar tu elección en cualquier momento desde los ajustes de la aplicación.");
        change_anytime_text_1.Add ("Portuguese", "Pode alterar a sua opção a qualquer momento nas definições da aplicação.");
        change_anytime_text_1.Add ("Italian", "Puoi modificare la tua scelta in qualsiasi momento dalle impostazioni dell'app.");
        change_anytime_text_1.Add ("Dutch", "U kunt in de instellingen uw keuze altijd aanpassen.");
    }
    
    //paragraph 4
    void SetChangeAnytimeText_2() {
        //Our partners wil collect data and use a unique identifier on your device to show you ads
        change_anytime_text_2.Add ("English", "Our partners will collect data and use a unique identifier on your device to show you ads.");
        change_anytime_text_2.Add ("French", "Nos partenaires recueilleront des données et utiliseront un identifiant unique sur votre appareil pour vous montrer des publicités.");
        change_anytime_text_2.Add ("German", "Unsere Partner sammeln Daten und verwenden eine eindeutige Kennung auf Ihrem Gerät, um Ihnen Anzeigen zu zeigen.");
        change_anytime_text_2.Add ("Spanish", "Nuestros colaboradores recogerán los datos y usarán un identificador único en tu dispositivo para mostrarte anuncios.");
        change_anytime_text_2.Add ("Portuguese", "Os nossos parceiros vão recolher dados e utilizar um identificador exclusivo no seu dispositivo para mostrar-lhe anúncios.");
        change_anytime_text_2.Add ("Italian", "I nostri partner raccoglieranno dati e utilizzeranno un identificatore univoco sul tuo dispositivo per mostrarti gli annunci pubblicitari.");
        change_anytime_text_2.Add ("Dutch", "Onze partners verzamelen gegevens en gebruiken een uniek identificatienummer op uw apparaat om u advertenties te tonen.");
    }
    
    //past to paragraph 4 - Right
    void SetChangeAnytimeText_3() {
        //We’ll partner with Google and use a unique identifier on your device to respect your data usage choice.
        change_anytime_text_3.Add ("English", "We’ll partner with Google and use a unique identifier on your device to respect your data usage choice.");
        change_anytime_text_3.Add ("French", "Nous formerons un partenariat avec Google et utiliserons un identifiant unique sur votre appareil afin de respecter vos choix concernant l'utilisation des données.");
        change_anytime_text_3.Add ("German", "Wir arbeiten mit Google zusammen und verwenden eine eindeutige Kennung auf Ihrem Gerät, um Ihre Wahl der Datennutzung zu respektieren.");
        change_anytime_text_3.Add ("Spanish", "Colaboraremos con Google y usaremos un identificador único en tu dispositivo para respetar tu elección acerca del uso de los datos.");
        change_anytime_text_3.Add ("Portuguese", "Vamos fazer parceria com a Google e utilizar um identificar exclusivo no seu dispositivo para respeitar a sua escolha de utilização de dados.");
        change_anytime_text_3.Add ("Italian", "Collaboreremo con Google e ci avvarremo di un identificatore univoco sul tuo dispositivo per rispettare la tua scelta in merito all'utilizzo dei dati.");
        change_anytime_text_3.Add ("Dutch", "We werken samen met Google en gebruiken een uniek identificatienummer op uw apparaat om uw voorkeur voor gegevensgebruik te respecteren.");
    }
    
    
    /// <summary>
    /// Text for btn0_Text, the option to keep seeing relevant ads. Like every table read by
    /// SetConsentTranslations, it needs all seven language keys.
    /// </summary>
    void SetBtn0() {
        btn0.Add ("English", "Yes, continue to see relevant ads");
        btn0.Add ("French", "Oui, continuez à me montrer des publicités pertinentes");
        btn0.Add ("German", "Ja, weiterhin relevante Anzeigen sehen");
        btn0.Add ("Spanish", "Sí, quiero seguir viendo anuncios relevantes");
        btn0.Add ("Portuguese", "Sim, continuar a ver anúncios relevantes");
        btn0.Add ("Italian", "Sì, desidero continuare a visualizzare annunci pubblicitari pertinenti");
        btn0.Add ("Dutch", "Ja, ik wil graag relevante advertenties blijven zien");
    }
    
    /// <summary>
    /// Text for btn1_Text, the option to see less relevant ads.
    /// </summary>
    void SetBtn1() {
        btn1.Add ("English", "No, see ads that are less relevant");
        btn1.Add ("French", "Non, montrez-moi des publicités qui sont moins pertinentes");
        btn1.Add ("German", "Nein, weniger relevante Anzeigen sehen");
        btn1.Add ("Spanish", "No, quiero ver anuncios que sean menos relevantes");
        btn1.Add ("Portuguese", "Não, ver anúncios que são menos relevantes");
        btn1.Add ("Italian", "No, desidero visualizzare annunci pubblicitari meno pertinenti");
        btn1.Add ("Dutch", "Nee, ik wil advertenties die minder relevant zijn");
    }
    
    /// <summary>
    /// Text for btn2_Text, the option to pay for the ad-free version.
    /// </summary>
    void SetBtn2() {
        btn2.Add ("English", "Pay for the ad-free version");
        btn2.Add ("French", "Payer pour la version sans publicité");
        btn2.Add ("German", "Für die werbefreie Version bezahlen");
        btn2.Add ("Spanish", "Pagar por la versión sin anuncios");
        btn2.Add ("Portuguese", "Pagar pela versão sem anúncios");
        btn2.Add ("Italian", "Acquista la versione senza annunci pubblicitari");
        btn2.Add ("Dutch", "Betalen voor de versie zonder advertenties");

    }


}
