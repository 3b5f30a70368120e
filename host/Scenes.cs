/*
 * Builds in code the objects the game code looks for. Register makes the placeholder art and click
 * clip, reads Text.xml from a Resources folder beside the program as the "Text" asset, registers
 * both row prefabs under their resource paths, makes the two builder rows, and gives Engine one
 * builder method for each scene index. Launch, Builder and Game create a scene's hierarchy when it
 * loads, using helpers that parent a new object and add an Image, Text, InputField or Button. The
 * game code finds objects by child index, so the order of creation in each builder is the layout
 * those indexes depend on. Register must run before any scene loads, because the scene methods
 * read the static fields it fills.
 */
using System.Collections.Generic;
using System.IO;

using UnityEngine;
using UnityEngine.UI;

using OBRETIX;
using OBRETIX.ItemContent.Editable;
using OBRETIX.ItemContent.Market;
using OBRETIX.ItemContent.Upgradeable;
using WT.StoreAudioContent;

namespace Host
{
    /// <summary>
    /// What the Unity project's scenes and prefabs would hold, built in code: the three scenes,
    /// the row prefabs, the string table and blank placeholder art with telling names.
    /// </summary>
    static class Scenes
    {
        /// <summary>
        /// These are filled once by Register and shared by every later scene build; both
        /// LogoContainers get the same sprite arrays.
        /// </summary>
        static AudioClip click;
        static Sprite[] shapes, figures;
        static GameObject domainElement, companyElement;

        public static void Register()
        {
            click = new AudioClip { name = "click" };
            // ShowWeb indexes these arrays with the saved Shape and Figure values, so those values
            // must be below 9 and 24.
            shapes = Art<Sprite>("shape", 9);
            figures = Art<Sprite>("figure", 24);
            // File.ReadAllText throws if the file is missing, which stops Register before any
            // scene is registered.
            string text = File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "Resources", "Text.xml"));
            Engine.RegisterAsset("Text", new TextAsset(text));
            // This is the same path BaseList passes to Resources.Load when it makes each row.
            Engine.RegisterAsset("Prefabs/ItemContent/Element", Element());
            Engine.RegisterAsset("Prefabs/ItemContent/GridElement", GridElement());

            // DomainElement is a button with an Outline and a Label at child 0; CompanyElement is
            // a button with an Icon image at child 0.
            domainElement = Engine.Prefab(Button("DomainElement", null));
            domainElement.AddComponent<Outline>();
            Label("Label", domainElement.transform, "");
            companyElement = Engine.Prefab(Button("CompanyElement", null));
            Picture("Icon", companyElement.transform);

            // Main loads index 0. The builder and game scenes sit at 1 and 2.
            Engine.RegisterScene(0, Launch);
            Engine.RegisterScene(1, Builder);
            Engine.RegisterScene(2, Game);
        }

        static void Launch()
        {
            GameObject sound = new GameObject("SoundController");
            sound.AddComponent<AudioSource>();
            sound.AddComponent<SoundController>().click = click;
            new GameObject("LevelManager").AddComponent<LevelManager>();
            new GameObject("LaunchManager").AddComponent<LaunchManager>();
        }

        static void Builder()
        {
            // Unlike the game canvas, this canvas gets no tag.
            Transform canvas = new GameObject("Canvas").transform;
            Panel("Welcome", canvas);
            Transform domain = Panel("Domain", canvas);
            Panel("Title", domain);
            Input("DomainInput", domain);
            Panel("Extensions", domain);
            Transform company = Panel("Company", canvas);
            // Only the Domain step is visible at first.
            company.gameObject.SetActive(false);
            Panel("Title", company);
            Input("NameInput", company);
            // Each picker gets Title at child 0 and Scroll at child 1, with Content inside Scroll.
            foreach (string picker in new[] { "Figures", "Shapes", "FigureColors", "ShapeColors" })
            {
                Transform tr = Panel(picker, company);
                Panel("Title", tr);
                Panel("Content", Panel("Scroll", tr));
            }
            Transform preview = Panel("Preview", canvas);
            Panel("Frame", preview);
            Transform bar = Panel("Bar", preview);
            Logo(bar);
            Label("Domain", bar, "");
            Transform web = Panel("Page", Panel("Web", preview));
            Logo(web);
            Label("Name", web, "");
            Label("Label", Button("Action", canvas).transform, "Next");

            // LogoContainer and every builder controller share this one object.
            GameObject builder = new GameObject("Builder");
            LogoContainer lc = builder.AddComponent<LogoContainer>();
            lc.shape = shapes;
            lc.figure = figures;
            builder.AddComponent<DomainController>().element = domainElement;
            builder.AddComponent<CompanyController>().element = companyElement;
            builder.AddComponent<BuildManager>();
        }

        static void Game()
        {
            GameObject canvasObject = new GameObject("Canvas");
            // The tag is how GameManager and BaseList find this canvas with FindWithTag.
            canvasObject.tag = "Canvas";
            Transform canvas = canvasObject.transform;

            // The order of creation sets the canvas children: 0 TopBar, 1 Web, 2 Options, 3
            // EditPanel, 4 Lists, 5 Tabs, 6 Notice and 7 Mask. GameManager.Start and BaseList.Init
            // read exactly these indexes.
            Transform topBar = Panel("TopBar", canvas);
            // The top bar texts come in the order GameManager reads them: coins at 0, diamonds at
            // 1, hits at 2.
            Label("Coins", topBar, "");
            Label("Diamonds", topBar, "");
            Label("HitsPerSecond", topBar, "");
            Button("Options", topBar);

            // Web is a button because GameManager attaches its coin-earning click to the Button
            // here. Header, Ads and Mail become its children 0, 1 and 2.
            Transform web = Button("Web", canvas).transform;
            Transform header = Panel("Header", web);
            Logo(header);
            Label("Name", header, "");
            Label("Domain", header, "");
            Transform ads = Panel("Ads", web);
            for (int i = 0; i < 5; i++)
            {
                Picture("Ad" + i, ads).gameObject.SetActive(false);
            }
            Transform mail = Panel("Mail", web);
            Button("Open", mail);
            mail.gameObject.SetActive(false);

            Panel("Options", canvas).gameObject.SetActive(false);

            Transform edit = Panel("EditPanel", canvas);
            Transform window = Panel("Window", edit);
            Panel("Title", window);
            Panel("Grid", Panel("Viewport", Panel("Scroll", window)));
            edit.gameObject.SetActive(false);

            Transform lists = Panel("Lists", canvas);
            Transform tabs = Panel("Tabs", canvas);
            // The list panel and its tab button take the same index, 0 to 3, which matches listID
            // and the index OnListSelected raises. Content is child 0 of each panel, where
            // BaseList parents the rows.
            foreach (string list in new[] { "Effective", "Asset", "Edit", "Market" })
            {
                Panel("Content", Panel(list, lists));
                Button(list, tabs);
            }

            Transform notice = Panel("Notice", canvas);
            Label("Title", notice, "");
            Label("Subtitle", notice, "");
            // The notice children are Title 0, Subtitle 1, No 2 and Yes 3, with each button's text
            // at child 0, as NewNotice and SetNoticeButton expect.
            Label("Label", Button("No", notice).transform, "");
            Label("Label", Button("Yes", notice).transform, "");
            notice.gameObject.SetActive(false);
            // Mask is a button so that AddClick finds a Button on it.
            Button("Mask", canvas).SetActive(false);

            // GameManager looks up LogoContainer, ListContainer and GameController with
            // GetComponent on its own object, so all of them live here.
            GameObject manager = new GameObject("GameManager");
            LogoContainer logo = manager.AddComponent<LogoContainer>();
            logo.shape = shapes;
            logo.figure = figures;
            ListContainer lc = manager.AddComponent<ListContainer>();
            // AddElement indexes these arrays with the row index, so each count is an upper bound
            // on the rows in that list.
            lc.effectiveSprite = Art<Sprite>("effective", 17);
            lc.assetSprite = Art<Sprite>("asset", 30);
            lc.editSprite = Art<Sprite>("edit", 32);
            lc.shopSprite = Art<Sprite>("shop", 11);
            // AddElement picks one by casting the list's Currencies value to int, so that value
            // must be 0, 1 or 2.
            lc.currency = new[] { new Sprite { name = "none" }, new Sprite { name = "coin" }, new Sprite { name = "diamond" } };
            manager.AddComponent<GameManager>();
            manager.AddComponent<GameController>();
            manager.AddComponent<MailRewardController>();

            // Each list gets its own object, which GameManager.Start finds with FindObjectOfType.
            Lists<EffectiveList, CapacityController>("Capacity");
            Lists<EffectiveList, RefresherController>("Refresher");
            Lists<EffectiveList, AdsController>("Ads");
            Lists<EffectiveList, BandwidthController>("Bandwidth");
            Lists<EffectiveList, ChipController>("Chip");
            Lists<AssetList, HitsController>("Hits");
            Lists<BackgroundList, BackgroundController>("Background");
            // Lists returns the controller, so the fonts go to HeaderController and Purchaser is
            // added beside IAPController.
            Lists<HeaderList, HeaderController>("Header").font = new List<Font>(Art<Font>("font", 16));
            Lists<DiamondList, DiamondController>("Diamond");
            Lists<IAPList, IAPController>("IAP").gameObject.AddComponent<Purchaser>();
        }

        /// <summary>
        /// A list's object: the list, then its controller.
        /// </summary>
        static TController Lists<TList, TController>(string name) where TList : Component where TController : Component
        {
            GameObject go = new GameObject(name);
            go.AddComponent<TList>();
            return go.AddComponent<TController>();
        }

        /// <summary>
        /// Row prefab: 0 icon, 1 title, 2 subtitle, 3 action button (0 label, 1 cost: 0 currency,
        /// 1 amount; 2 accrual).
        /// </summary>
        static GameObject Element()
        {
            GameObject element = Button("Element", null);
            Transform tr = element.transform;
            Picture("Icon", tr);
            Label("Title", tr, "");
            Label("Subtitle", tr, "");
            // SetActionButtonEvent and SetActionButtonLock expect a Button and an Image at child
            // 3, and the currency image at child 1 then child 0 under it.
            Transform action = Button("Action", tr).transform;
            Label("Label", action, "");
            Transform cost = Panel("Cost", action);
            Picture("Currency", cost);
            Label("Amount", cost, "");
            Label("Accrual", action, "");
            return element;
        }

        static GameObject GridElement()
        {
            GameObject element = Button("GridElement", null);
            Picture("Swatch", element.transform);
            return element;
        }

        static void Logo(Transform parent)
        {
            // A Shape image with a Figure image as its child 0, the layout ShowWeb reads.
            Picture("Figure", Picture("Shape", parent).transform);
        }

        /// <summary>
        /// Art&lt;Sprite&gt;("shape", 9) yields shape0 to shape8, and these are the names Show
        /// prints for the sprites.
        /// </summary>
        static T[] Art<T>(string name, int count) where T : Object, new()
        {
            T[] art = new T[count];
            for (int i = 0; i < count; i++)
            {
                art[i] = new T { name = name + i };
            }
            return art;
        }

        static Transform Panel(string name, Transform parent)
        {
            GameObject go = new GameObject(name);
            // Passing false keeps the local transform; a null parent leaves the object at the
            // root.
            go.transform.SetParent(parent, false);
            return go.transform;
        }

        static Image Picture(string name, Transform parent)
        {
            return Panel(name, parent).gameObject.AddComponent<Image>();
        }

        static void Label(string name, Transform parent, string text)
        {
            Panel(name, parent).gameObject.AddComponent<Text>().text = text;
        }

        static void Input(string name, Transform parent)
        {
            Panel(name, parent).gameObject.AddComponent<InputField>();
        }

        static GameObject Button(string name, Transform parent)
        {
            GameObject go = Panel(name, parent).gameObject;
            // Every button also carries an Image, which Show prints and SetActionButtonLock
            // recolours.
            go.AddComponent<Image>();
            go.AddComponent<Button>();
            return go;
        }
    }
}
