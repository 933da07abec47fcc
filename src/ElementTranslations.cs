/// <summary>
/// Element names for every game language: each array holds 118 names in atomic-number order, so
/// index 0 is hydrogen and a name is read as elementsX[atomicNumber - 1]. Arabic is stored unshaped,
/// in plain logical order, and is passed through ArabicFixer only when displayed.
/// </summary>
public static class ElementTranslations
{
    // English
    public static string[] elementsEnglish = {
        "Hydrogen", "Helium", "Lithium", "Beryllium", "Boron", "Carbon", "Nitrogen", "Oxygen", "Fluorine", "Neon",
        "Sodium", "Magnesium", "Aluminium", "Silicon", "Phosphorus", "Sulfur", "Chlorine", "Argon", "Potassium", "Calcium",
        "Scandium", "Titanium", "Vanadium", "Chromium", "Manganese", "Iron", "Cobalt", "Nickel", "Copper", "Zinc",
        "Gallium", "Germanium", "Arsenic", "Selenium", "Bromine", "Krypton", "Rubidium", "Strontium", "Yttrium", "Zirconium",
        "Niobium", "Molybdenum", "Technetium", "Ruthenium", "Rhodium", "Palladium", "Silver", "Cadmium", "Indium", "Tin",
        "Antimony", "Tellurium", "Iodine", "Xenon", "Cesium", "Barium", "Lanthanum", "Cerium", "Praseodymium", "Neodymium",
        "Promethium", "Samarium", "Europium", "Gadolinium", "Terbium", "Dysprosium", "Holmium", "Erbium", "Thulium", "Ytterbium",
        "Lutetium", "Hafnium", "Tantalum", "Tungsten", "Rhenium", "Osmium", "Iridium", "Platinum", "Gold", "Mercury",
        "Thallium", "Lead", "Bismuth", "Polonium", "Astatine", "Radon", "Francium", "Radium", "Actinium", "Thorium",
        "Protactinium", "Uranium", "Neptunium", "Plutonium", "Americium", "Curium", "Berkelium", "Californium", "Einsteinium", "Fermium",
        "Mendelevium", "Nobelium", "Lawrencium", "Rutherfordium", "Dubnium", "Seaborgium", "Bohrium", "Hassium", "Meitnerium", "Darmstadtium",
        "Roentgenium", "Copernicium", "Nihonium", "Flerovium", "Moscovium", "Livermorium", "Tennessine", "Oganesson"
    };

    // French
    public static string[] elementsFrench = {
        "Hydrogène", "Hélium", "Lithium", "Béryllium", "Bore", "Carbone", "Azote", "Oxygène", "Fluor", "Néon",
        "Sodium", "Magnésium", "Aluminium", "Silicium", "Phosphore", "Soufre", "Chlore", "Argon", "Potassium", "Calcium",
        "Scandium", "Titane", "Vanadium", "Chrome", "Manganèse", "Fer", "Cobalt", "Nickel", "Cuivre", "Zinc",
        "Gallium", "Germanium", "Arsenic", "Sélénium", "Brome", "Krypton", "Rubidium", "Strontium", "Yttrium", "Zirconium",
        "Niobium", "Molybdène", "Technétium", "Ruthénium", "Rhodium", "Palladium", "Argent", "Cadmium", "Indium", "Étain",
        "Antimoine", "Tellure", "Iode", "Xénon", "Césium", "Baryum", "Lanthane", "Cérium", "Praséodyme", "Néodyme",
        "Prométhium", "Samarium", "Europium", "Gadolinium", "Terbium", "Dysprosium", "Holmium", "Erbium", "Thulium", "Ytterbium",
        "Lutécium", "Hafnium", "Tantale", "Tungstène", "Rhénium", "Osmium", "Iridium", "Platine", "Or", "Mercure",
        "Thallium", "Plomb", "Bismuth", "Polonium", "Astate", "Radon", "Francium", "Radium", "Actinium", "Thorium",
        "Protactinium", "Uranium", "Neptunium", "Plutonium", "Américium", "Curium", "Berkélium", "Californium", "Einsteinium", "Fermium",
        "Mendélévium", "Nobélium", "Lawrencium", "Rutherfordium", "Dubnium", "Seaborgium", "Bohrium", "Hassium", "Meitnérium", "Darmstadtium",
        "Roentgenium", "Copernicium", "Nihonium", "Flérovium", "Moscovium", "Livermorium", "Tennesse", "Oganesson"
    };

    // Spanish
    public static string[] elementsSpanish = {
        "Hidrógeno", "Helio", "Litio", "Berilio", "Boro", "Carbono", "Nitrógeno", "Oxígeno", "Flúor", "Neón",
        "Sodio", "Magnesio", "Aluminio", "Silicio", "Fósforo", "Azufre", "Cloro", "Argón", "Potasio", "Calcio",
        "Escandio", "Titanio", "Vanadio", "Cromo", "Manganeso", "Hierro", "Cobalto", "Níquel", "Cobre", "Zinc",
        "Galio", "Germanio", "Arsénico", "Selenio", "Bromo", "Kriptón", "Rubidio", "Estroncio", "Itrio", "Circonio",
        "Niobio", "Molibdeno", "Tecnecio", "Rutenio", "Rodio", "Paladio", "Plata", "Cadmio", "Indio", "Estaño",
        "Antimonio", "Telurio", "Yodo", "Xenón", "Cesio", "Bario", "Lantano", "Cerio", "Praseodimio", "Neodimio",
        "Prometio", "Samario", "Europio", "Gadolinio", "Terbio", "Disprosio", "Holmio", "Erbio", "Tulio", "Iterbio",
        "Lutecio", "Hafnio", "Tantalio", "Wolframio", "Renio", "Osmio", "Iridio", "Platino", "Oro", "Mercurio",
        "Talio", "Plomo", "Bismuto", "Polonio", "Astato", "Radón", "Francio", "Radio", "Actinio", "Torio",
        "Protactinio", "Uranio", "Neptunio", "Plutonio", "Americio", "Curio", "Berkelio", "Californio", "Einstenio", "Fermio",
        "Mendelevio", "Nobelio", "Lawrencio", "Rutherfordio", "Dubnio", "Seaborgio", "Bohrio", "Hasio", "Meitnerio", "Darmstatio",
        "Roentgenio", "Copernicio", "Nihonio", "Flerovio", "Moscovio", "Livermorio", "Teneso", "Oganesón"
    };

    // Portuguese (Brazilian spelling)
    public static string[] elementsPortuguese = {
        "Hidrogênio", "Hélio", "Lítio", "Berílio", "Boro", "Carbono", "Nitrogênio", "Oxigênio", "Flúor", "Neônio",
        "Sódio", "Magnésio", "Alumínio", "Silício", "Fósforo", "Enxofre", "Cloro", "Argônio", "Potássio", "Cálcio",
        "Escândio", "Titânio", "Vanádio", "Cromo", "Manganês", "Ferro", "Cobalto", "Níquel", "Cobre", "Zinco",
        "Gálio", "Germânio", "Arsênio", "Selênio", "Bromo", "Criptônio", "Rubídio", "Estrôncio", "Ítrio", "Zircônio",
        "Nióbio", "Molibdênio", "Tecnécio", "Rutênio", "Ródio", "Paládio", "Prata", "Cádmio", "Índio", "Estanho",
        "Antimônio", "Telúrio", "Iodo", "Xenônio", "Césio", "Bário", "Lantânio", "Cério", "Praseodímio", "Neodímio",
        "Promécio", "Samário", "Európio", "Gadolínio", "Térbio", "Disprósio", "Hólmio", "Érbio", "Túlio", "Itérbio",
        "Lutécio", "Háfnio", "Tântalo", "Tungstênio", "Rênio", "Ósmio", "Irídio", "Platina", "Ouro", "Mercúrio",
        "Tálio", "Chumbo", "Bismuto", "Polônio", "Astato", "Radônio", "Frâncio", "Rádio", "Actínio", "Tório",
        "Protactínio", "Urânio", "Netúnio", "Plutônio", "Amerício", "Cúrio", "Berquélio", "Califórnio", "Einstênio", "Férmio",
        "Mendelévio", "Nobélio", "Laurêncio", "Rutherfórdio", "Dúbnio", "Seabórgio", "Bóhrio", "Hássio", "Meitnério", "Darmstácio",
        "Roentgênio", "Copernício", "Nihônio", "Fleróvio", "Moscóvio", "Livermório", "Tenessino", "Oganessônio"
    };

    // German
    public static string[] elementsGerman = {
        "Wasserstoff", "Helium", "Lithium", "Beryllium", "Bor", "Kohlenstoff", "Stickstoff", "Sauerstoff", "Fluor", "Neon",
        "Natrium", "Magnesium", "Aluminium", "Silicium", "Phosphor", "Schwefel", "Chlor", "Argon", "Kalium", "Calcium",
        "Scandium", "Titan", "Vanadium", "Chrom", "Mangan", "Eisen", "Cobalt", "Nickel", "Kupfer", "Zink",
        "Gallium", "Germanium", "Arsen", "Selen", "Brom", "Krypton", "Rubidium", "Strontium", "Yttrium", "Zirconium",
        "Niob", "Molybdän", "Technetium", "Ruthenium", "Rhodium", "Palladium", "Silber", "Cadmium", "Indium", "Zinn",
        "Antimon", "Tellur", "Iod", "Xenon", "Caesium", "Barium", "Lanthan", "Cer", "Praseodym", "Neodym",
        "Promethium", "Samarium", "Europium", "Gadolinium", "Terbium", "Dysprosium", "Holmium", "Erbium", "Thulium", "Ytterbium",
        "Lutetium", "Hafnium", "Tantal", "Wolfram", "Rhenium", "Osmium", "Iridium", "Platin", "Gold", "Quecksilber",
        "Thallium", "Blei", "Bismut", "Polonium", "Astat", "Radon", "Francium", "Radium", "Actinium", "Thorium",
        "Protactinium", "Uran", "Neptunium", "Plutonium", "Americium", "Curium", "Berkelium", "Californium", "Einsteinium", "Fermium",
        "Mendelevium", "Nobelium", "Lawrencium", "Rutherfordium", "Dubnium", "Seaborgium", "Bohrium", "Hassium", "Meitnerium", "Darmstadtium",
        "Roentgenium", "Copernicium", "Nihonium", "Flerovium", "Moscovium", "Livermorium", "Tenness", "Oganesson"
    };

    // Chinese (Simplified)
    public static string[] elementsChineseSimplified = {
        "氢", "氦", "锂", "铍", "硼", "碳", "氮", "氧", "氟", "氖",
        "钠", "镁", "铝", "硅", "磷", "硫", "氯", "氩", "钾", "钙",
        "钪", "钛", "钒", "铬", "锰", "铁", "钴", "镍", "铜", "锌",
        "镓", "锗", "砷", "硒", "溴", "氪", "铷", "锶", "钇", "锆",
        "铌", "钼", "锝", "钌", "铑", "钯", "银", "镉", "铟", "锡",
        "锑", "碲", "碘", "氙", "铯", "钡", "镧", "铈", "镨", "钕",
        "钷", "钐", "铕", "钆", "铽", "镝", "钬", "铒", "铥", "镱",
        "镥", "铪", "钽", "钨", "铼", "锇", "铱", "铂", "金", "汞",
        "铊", "铅", "铋", "钋", "砹", "氡", "钫", "镭", "锕", "钍",
        "镤", "铀", "镎", "钚", "镅", "锔", "锫", "锎", "锿", "镄",
        "钔", "锘", "铹", "𬬻", "𬭊", "𬭳", "𬭛", "𬭶", "鿏", "𫟼",
        "𬬭", "鿔", "鿭", "𫓧", "镆", "𫟷", "鿬", "鿫"
    };

    // Chinese (Traditional)
    public static string[] elementsChineseTraditional = {
        "氫", "氦", "鋰", "鈹", "硼", "碳", "氮", "氧", "氟", "氖",
        "鈉", "鎂", "鋁", "矽", "磷", "硫", "氯", "氬", "鉀", "鈣",
        "鈧", "鈦", "釩", "鉻", "錳", "鐵", "鈷", "鎳", "銅", "鋅",
        "鎵", "鍺", "砷", "硒", "溴", "氪", "銣", "鍶", "釔", "鋯",
        "鈮", "鉬", "鎝", "釕", "銠", "鈀", "銀", "鎘", "銦", "錫",
        "銻", "碲", "碘", "氙", "銫", "鋇", "鑭", "鈰", "鐠", "釹",
        "鉕", "釤", "銪", "釓", "鋱", "鏑", "鈥", "鉺", "銩", "鐿",
        "鎦", "鉿", "鉭", "鎢", "錸", "鋨", "銥", "鉑", "金", "汞",
        "鉈", "鉛", "鉍", "釙", "砈", "氡", "鍅", "鐳", "錒", "釷",
        "鏷", "鈾", "錼", "鈽", "鋂", "鋦", "鉳", "鉲", "鑀", "鐨",
        "鍆", "鍩", "鐒", "鑪", "𨧀", "𨭎", "𨨏", "𨭆", "䥑", "鐽",
        "錀", "鎶", "鉨", "鈇", "鏌", "鉝", "鿬", "鿫"
    };

    // Japanese
    public static string[] elementsJapanese = {
        "水素", "ヘリウム", "リチウム", "ベリリウム", "ホウ素", "炭素", "窒素", "酸素", "フッ素", "ネオン",
        "ナトリウム", "マグネシウム", "アルミニウム", "ケイ素", "リン", "硫黄", "塩素", "アルゴン", "カリウム", "カルシウム",
        "スカンジウム", "チタン", "バナジウム", "クロム", "マンガン", "鉄", "コバルト", "ニッケル", "銅", "亜鉛",
        "ガリウム", "ゲルマニウム", "ヒ素", "セレン", "臭素", "クリプトン", "ルビジウム", "ストロンチウム", "イットリウム", "ジルコニウム",
        "ニオブ", "モリブデン", "テクネチウム", "ルテニウム", "ロジウム", "パラジウム", "銀", "カドミウム", "インジウム", "スズ",
        "アンチモン", "テルル", "ヨウ素", "キセノン", "セシウム", "バリウム", "ランタン", "セリウム", "プラセオジム", "ネオジム",
        "プロメチウム", "サマリウム", "ユウロピウム", "ガドリニウム", "テルビウム", "ジスプロシウム", "ホルミウム", "エルビウム", "ツリウム", "イッテルビウム",
        "ルテチウム", "ハフニウム", "タンタル", "タングステン", "レニウム", "オスミウム", "イリジウム", "白金", "金", "水銀",
        "タリウム", "鉛", "ビスマス", "ポロニウム", "アスタチン", "ラドン", "フランシウム", "ラジウム", "アクチニウム", "トリウム",
        "プロトアクチニウム", "ウラン", "ネプツニウム", "プルトニウム", "アメリシウム", "キュリウム", "バークリウム", "カリホルニウム", "アインスタイニウム", "フェルミウム",
        "メンデレビウム", "ノーベリウム", "ローレンシウム", "ラザホージウム", "ドブニウム", "シーボーギウム", "ボーリウム", "ハッシウム", "マイトネリウム", "ダームスタチウム",
        "レントゲニウム", "コペルニシウム", "ニホニウム", "フレロビウム", "モスコビウム", "リバモリウム", "テネシン", "オガネソン"
    };

    // Russian
    public static string[] elementsRussian = {
        "Водород", "Гелий", "Литий", "Бериллий", "Бор", "Углерод", "Азот", "Кислород", "Фтор", "Неон",
        "Натрий", "Магний", "Алюминий", "Кремний", "Фосфор", "Сера", "Хлор", "Аргон", "Калий", "Кальций",
        "Скандий", "Титан", "Ванадий", "Хром", "Марганец", "Железо", "Кобальт", "Никель", "Медь", "Цинк",
        "Галлий", "Германий", "Мышьяк", "Селен", "Бром", "Криптон", "Рубидий", "Стронций", "Иттрий", "Цирконий",
        "Ниобий", "Молибден", "Технеций", "Рутений", "Родий", "Палладий", "Серебро", "Кадмий", "Индий", "Олово",
        "Сурьма", "Теллур", "Йод", "Ксенон", "Цезий", "Барий", "Лантан", "Церий", "Празеодим", "Неодим",
        "Прометий", "Самарий", "Европий", "Гадолиний", "Тербий", "Диспрозий", "Гольмий", "Эрбий", "Тулий", "Иттербий",
        "Лютеций", "Гафний", "Тантал", "Вольфрам", "Рений", "Осмий", "Иридий", "Платина", "Золото", "Ртуть",
        "Таллий", "Свинец", "Висмут", "Полоний", "Астат", "Радон", "Франций", "Радий", "Актиний", "Торий",
        "Протактиний", "Уран", "Нептуний", "Плутоний", "Америций", "Кюрий", "Берклий", "Калифорний", "Эйнштейний", "Фермий",
        "Менделевий", "Нобелий", "Лоуренсий", "Резерфордий", "Дубний", "Сиборгий", "Борий", "Хассий", "Мейтнерий", "Дармштадтий",
        "Рентгений", "Коперниций", "Нихоний", "Флеровий", "Московий", "Ливерморий", "Теннессин", "Оганесон"
    };

    // Korean
    public static string[] elementsKorean = {
        "수소", "헬륨", "리튬", "베릴륨", "붕소", "탄소", "질소", "산소", "플루오린", "네온",
        "나트륨", "마그네슘", "알루미늄", "규소", "인", "황", "염소", "아르곤", "칼륨", "칼슘",
        "스칸듐", "타이타늄", "바나듐", "크로뮴", "망가니즈", "철", "코발트", "니켈", "구리", "아연",
        "갈륨", "저마늄", "비소", "셀레늄", "브로민", "크립톤", "루비듐", "스트론튬", "이트륨", "지르코늄",
        "나이오븀", "몰리브데넘", "테크네튬", "루테늄", "로듐", "팔라듐", "은", "카드뮴", "인듐", "주석",
        "안티모니", "텔루륨", "아이오딘", "제논", "세슘", "바륨", "란타넘", "세륨", "프라세오디뮴", "네오디뮴",
        "프로메튬", "사마륨", "유로퓸", "가돌리늄", "터븀", "디스프로슘", "홀뮴", "어븀", "툴륨", "이터븀",
        "루테튬", "하프늄", "탄탈럼", "텅스텐", "레늄", "오스뮴", "이리듐", "백금", "금", "수은",
        "탈륨", "납", "비스무트", "폴로늄", "아스타틴", "라돈", "프랑슘", "라듐", "악티늄", "토륨",
        "프로트악티늄", "우라늄", "넵투늄", "플루토늄", "아메리슘", "퀴륨", "버클륨", "캘리포늄", "아인슈타이늄", "페르뮴",
        "멘델레븀", "노벨륨", "로렌슘", "러더포듐", "더브늄", "시보귬", "보륨", "하슘", "마이트너륨", "다름슈타튬",
        "뢴트게늄", "코페르니슘", "니호늄", "플레로븀", "모스코븀", "리버모륨", "테네신", "오가네손"
    };

    // Italian
    public static string[] elementsItalian = {
        "Idrogeno", "Elio", "Litio", "Berillio", "Boro", "Carbonio", "Azoto", "Ossigeno", "Fluoro", "Neon",
        "Sodio", "Magnesio", "Alluminio", "Silicio", "Fosforo", "Zolfo", "Cloro", "Argon", "Potassio", "Calcio",
        "Scandio", "Titanio", "Vanadio", "Cromo", "Manganese", "Ferro", "Cobalto", "Nichel", "Rame", "Zinco",
        "Gallio", "Germanio", "Arsenico", "Selenio", "Bromo", "Kripton", "Rubidio", "Stronzio", "Ittrio", "Zirconio",
        "Niobio", "Molibdeno", "Tecnezio", "Rutenio", "Rodio", "Palladio", "Argento", "Cadmio", "Indio", "Stagno",
        "Antimonio", "Tellurio", "Iodio", "Xeno", "Cesio", "Bario", "Lantanio", "Cerio", "Praseodimio", "Neodimio",
        "Promezio", "Samario", "Europio", "Gadolinio", "Terbio", "Disprosio", "Olmio", "Erbio", "Tulio", "Itterbio",
        "Lutezio", "Afnio", "Tantalio", "Tungsteno", "Renio", "Osmio", "Iridio", "Platino", "Oro", "Mercurio",
        "Tallio", "Piombo", "Bismuto", "Polonio", "Astato", "Radon", "Francio", "Radio", "Attinio", "Torio",
        "Protoattinio", "Uranio", "Nettunio", "Plutonio", "Americio", "Curio", "Berkelio", "Californio", "Einsteinio", "Fermio",
        "Mendelevio", "Nobelio", "Laurenzio", "Rutherfordio", "Dubnio", "Seaborgio", "Bohrio", "Hassio", "Meitnerio", "Darmstadtio",
        "Roentgenio", "Copernicio", "Nihonio", "Flerovio", "Moscovio", "Livermorio", "Tennesso", "Oganesson"
    };

    // Indonesian
    public static string[] elementsIndonesian = {
        "Hidrogen", "Helium", "Litium", "Berilium", "Boron", "Karbon", "Nitrogen", "Oksigen", "Fluorin", "Neon",
        "Natrium", "Magnesium", "Aluminium", "Silikon", "Fosfor", "Belerang", "Klorin", "Argon", "Kalium", "Kalsium",
        "Skandium", "Titanium", "Vanadium", "Kromium", "Mangan", "Besi", "Kobalt", "Nikel", "Tembaga", "Seng",
        "Galium", "Germanium", "Arsen", "Selenium", "Bromin", "Kripton", "Rubidium", "Stronsium", "Itrium", "Zirkonium",
        "Niobium", "Molibdenum", "Teknesium", "Rutenium", "Rodium", "Paladium", "Perak", "Kadmium", "Indium", "Timah",
        "Antimon", "Telurium", "Iodin", "Xenon", "Sesium", "Barium", "Lantanum", "Serium", "Praseodimium", "Neodimium",
        "Prometium", "Samarium", "Europium", "Gadolinium", "Terbium", "Disprosium", "Holmium", "Erbium", "Tulium", "Iterbium",
        "Lutesium", "Hafnium", "Tantalum", "Wolfram", "Renium", "Osmium", "Iridium", "Platina", "Emas", "Raksa",
        "Talium", "Timbal", "Bismut", "Polonium", "Astatin", "Radon", "Fransium", "Radium", "Aktinium", "Torium",
        "Protaktinium", "Uranium", "Neptunium", "Plutonium", "Amerisium", "Kurium", "Berkelium", "Kalifornium", "Einsteinium", "Fermium",
        "Mendelevium", "Nobelium", "Lawrensium", "Rutherfordium", "Dubnium", "Seaborgium", "Bohrium", "Hasium", "Meitnerium", "Darmstadtium",
        "Roentgenium", "Kopernisium", "Nihonium", "Flerovium", "Moskovium", "Livermorium", "Tenesin", "Oganeson"
    };

    // Arabic (unshaped, logical order; ArabicFixer shapes it for display)
    public static string[] elementsArabic = {
        "هيدروجين", "هيليوم", "ليثيوم", "بيريليوم", "بورون", "كربون", "نيتروجين", "أكسجين", "فلور", "نيون",
        "صوديوم", "مغنيسيوم", "ألومنيوم", "سيليكون", "فوسفور", "كبريت", "كلور", "أرغون", "بوتاسيوم", "كالسيوم",
        "سكانديوم", "تيتانيوم", "فاناديوم", "كروم", "منغنيز", "حديد", "كوبالت", "نيكل", "نحاس", "زنك",
        "غاليوم", "جرمانيوم", "زرنيخ", "سيلينيوم", "بروم", "كريبتون", "روبيديوم", "سترونشيوم", "إتريوم", "زركونيوم",
        "نيوبيوم", "موليبدنوم", "تكنيشيوم", "روثينيوم", "روديوم", "بالاديوم", "فضة", "كادميوم", "إنديوم", "قصدير",
        "أنتيمون", "تيلوريوم", "يود", "زينون", "سيزيوم", "باريوم", "لانثانوم", "سيريوم", "براسيوديميوم", "نيوديميوم",
        "بروميثيوم", "ساماريوم", "يوروبيوم", "غادولينيوم", "تربيوم", "ديسبروسيوم", "هولميوم", "إربيوم", "ثوليوم", "إتيربيوم",
        "لوتيشيوم", "هافنيوم", "تانتالوم", "تنغستن", "رينيوم", "أوزميوم", "إريديوم", "بلاتين", "ذهب", "زئبق",
        "ثاليوم", "رصاص", "بزموت", "بولونيوم", "أستاتين", "رادون", "فرانسيوم", "راديوم", "أكتينيوم", "ثوريوم",
        "بروتكتينيوم", "يورانيوم", "نبتونيوم", "بلوتونيوم", "أمريسيوم", "كوريوم", "بركيليوم", "كاليفورنيوم", "أينشتاينيوم", "فرميوم",
        "مندليفيوم", "نوبليوم", "لورنسيوم", "رذرفورديوم", "دوبنيوم", "سيبورغيوم", "بوريوم", "هاسيوم", "مايتنريوم", "دارمشتاتيوم",
        "رونتجينيوم", "كوبرنيسيوم", "نيهونيوم", "فليروفيوم", "موسكوفيوم", "ليفرموريوم", "تينيسين", "أوغانيسون"
    };
}
