/*
 * Builds the menu scene. It makes a camera with a playing AudioSource and GASendHit, and a Canvas
 * carrying LanguageMenu and MenuScript. MenuScript is then given its money labels, the menu list,
 * each panel and the loading message. Each panel comes from its own helper, which fills the panel
 * and returns it. All but the maps panel are returned already deactivated, and the loading message
 * is hidden last. Repeated items get numbered names such as Map1 or Day3, so they can be told
 * apart by path.
 */
using UnityEngine;
using UnityEngine.UI;
using static Build;

/// <summary>
/// Builds the menu scene (build index 0, "Menu") in code: the objects that the scripts reach, the
/// scene's own Russian labels and blank placeholder art.
/// </summary>
public static class MenuScene
{
    public static void Build()
    {
        GameObject camera = Make("Main Camera", null);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        // The menu's AudioSource starts playing as soon as the scene is built.
        camera.AddComponent<AudioSource>().Play();
        camera.AddComponent<GASendHit>();

        GameObject canvas = Make("Canvas", null);
        // LanguageMenu is added first, so it is awoken before every other script of the scene.
        canvas.AddComponent<LanguageMenu>();
        MenuScript menu = canvas.AddComponent<MenuScript>();

        GameObject money = Make("Money", canvas);
        menu.coinText = Label("Coins", money, "0");
        menu.dollarsCount = Label("Dollars", money, "0");

        menu.MenuList = Make("MenuList", canvas);
        GameObject sound = Make("Sound", menu.MenuList);
        // MenuScript is given the Image of Sound rather than its Button.
        menu.SoundButton = sound.AddComponent<Image>();
        sound.AddComponent<Button>();
        Picture("Logo", menu.MenuList);
        GameObject buttons = Make("Buttons", menu.MenuList);
        // Names and captions are parallel arrays that must stay the same length, because the loop
        // runs over names and indexes captions alike.
        string[] names = { "Maps", "Garage", "Shop", "Bonus", "Exit" };
        string[] captions = { "Карты", "Гараж", "Магазин", "Бонусы", "Выход" };
        for (int i = 0; i < names.Length; i++)
            Button(names[i], buttons, captions[i]);

        menu.Panels = Make("Panels", canvas);
        // Maps, unlike the four panels after it, is returned without being deactivated.
        menu.levelChanger = Maps(menu.Panels);
        menu.TuningPanel = Garage(menu.Panels);
        menu.ShopPanel = Shop(menu.Panels);
        menu.BonusPanel = Bonus(menu.Panels);
        menu.RewardPanel = Reward(menu.Panels);

        Text loading = Label("Loading", canvas, "Загрузка...");
        // The Tip label is a child of the loading message, so hiding that message also hides the
        // tip. Tips gets the tip label as CurrentTipText.
        loading.gameObject.AddComponent<Tips>().CurrentTipText = Label("Tip", loading.gameObject, "");
        menu.LoadingMessage = loading.gameObject;
        loading.gameObject.SetActive(false);
    }

    static GameObject Maps(GameObject panels)
    {
        GameObject maps = Make("Maps", panels);
        Label("Title", maps, "Карты");
        GameObject scroll = Make("ScrollRect", maps);
        ScrollRect scrollRect = scroll.AddComponent<ScrollRect>();
        GameObject content = Make("Content", scroll);
        scrollRect.horizontalScrollbar = Make("Scrollbar", scroll).AddComponent<Scrollbar>();
        scroll.AddComponent<ScrollFixer>();

        // The titles are indexed by n - 1, and the unlock text of map n names titles[n - 2], the
        // map before it.
        string[] titles = { "Горы 1", "Лесная местность", "Город", "Зима", "Горы 2", "Вулкан" };
        for (int n = 1; n <= 6; n++)
        {
            GameObject map = Make("Map" + n, content);
            map.AddComponent<Image>();
            map.AddComponent<Button>();
            // StarsDisplay gets the map number, 1 to 6, as levelChanger.
            map.AddComponent<StarsDisplay>().levelChanger = n;
            Label("title", map, titles[n - 1]);
            for (int i = 1; i <= 3; i++)
                Picture("Star" + i, map).color = new Color(0.3f, 0.3f, 0.3f, 1f);
            // Map 1 has no price. Map n costs 4500 + 500 * (n - 1), so map 2 costs 5000 and map 6
            // costs 7000, shown next to the text naming the previous map.
            if (n > 1)
            {
                Text howToOpen = Label("howToOpen", map, "монет или пройти карту \"" + titles[n - 2] + "\"");
                Label("price", howToOpen.gameObject, (4500 + 500 * (n - 1)).ToString());
            }
            Label("record", map, "Рекорд: ");
        }
        return maps;
    }

    static GameObject Garage(GameObject panels)
    {
        GameObject tuning = Make("TuningPanel", panels);
        tuning.AddComponent<Tuning>();

        GameObject details = Make("Details", tuning);
        GameObject parts = Make("Parts", details);
        // These are parallel arrays of object names and captions for the six tunable parts.
        string[] names = { "Motor", "transmission", "brake", "nitro", "benzino", "tire" };
        string[] captions = { "Двигатель", "Трансмиссия", "Тормоза", "Ускоритель", "Бензобак", "Шины" };
        for (int i = 0; i < names.Length; i++)
        {
            GameObject part = Make(names[i], parts);
            part.AddComponent<Button>();
            Picture("Fill", part);
            Label("Price", part, "0");
            Label("Name", part, captions[i]);
        }
        // The part list starts hidden inside the tuning panel.
        details.SetActive(false);

        GameObject cars = Make("Content", Make("ScollRectCars", tuning));
        // Null means no Lock panel, so cars 0 and 2 are free. Car 1 unlocks only by a map. Cars 3
        // and 4 show a price and a map as alternatives.
        string[] locks = { null, "Пройдите карту \"Лесная местность\"", null, "Пройдите карту \"Зима\" или", "Пройдите карту \"Горы 2\" или" };
        for (int i = 0; i < 5; i++)
        {
            GameObject car = Make("Car" + i, cars);
            Image carImage = Picture("Image", car);
            // WheelsMenu on the wheel picture is given the car image it belongs to.
            Picture("Wheel", carImage.gameObject).gameObject.AddComponent<WheelsMenu>().carImg = carImage;
            // Only car 0 starts with the chosen caption.
            Button("TAKE", car, i == 0 ? "Выбрано" : "Выбрать");
            Button("Upgrade", car, "Прокачать");
            if (locks[i] != null)
            {
                GameObject lockPanel = Make("Lock", car);
                // Car 1 puts its map condition in Text and leaves Text2 empty. Cars 3 and 4 put
                // their price in Text, 5000 * i (15000 and 20000), and their map condition in
                // Text2.
                Label("Text", lockPanel, i == 1 ? locks[i] : (5000 * i).ToString());
                Label("Text2", lockPanel, i == 1 ? "" : locks[i]);
            }
        }
        tuning.SetActive(false);
        return tuning;
    }

    static GameObject Shop(GameObject panels)
    {
        GameObject shop = Make("ShopPanel", panels);
        Label("Title", shop, "Магазин");
        GameObject view = Make("View", Make("ScrollRect", shop));
        Picture("Back", view);
        GameObject items = Make("Items", view);
        // These are parallel arrays: pack k gives coins[k] coins for dollars[k], so pack 0 gives
        // 1000 for 1.
        int[] coins = { 1000, 2500, 6000, 13000, 30000 };
        int[] dollars = { 1, 2, 4, 8, 15 };
        for (int k = 0; k < coins.Length; k++)
        {
            GameObject pack = Make("Pack" + k, items);
            pack.AddComponent<Button>();
            Label("Text", Make("Coins", pack), coins[k].ToString());
            Label("Text", Make("Price", pack), dollars[k].ToString());
        }
        // The ad button is added after the packs, so it is the last child of Items.
        Button("RemoveAds", items, "Убрать \n рекламу");
        shop.SetActive(false);
        return shop;
    }

    static GameObject Bonus(GameObject panels)
    {
        GameObject bonus = Make("BonusPanel", panels);
        Label("Text", bonus, "Смотри видео каждый день и получай бонусы.");
        GameObject list = Make("List", Make("ScollRect", bonus));

        GameObject dollarVideo = Make("DollarVideo", list);
        // The dollar video starts with its button not interactable and a LOCKED picture over it.
        dollarVideo.AddComponent<Button>().interactable = false;
        Picture("Icon", dollarVideo);
        Label("Text", dollarVideo, "Награда: 1");
        Picture("LOCKED", dollarVideo);
        for (int i = 1; i <= 3; i++)
        {
            GameObject coinVideo = Make("CoinVideo" + i, list);
            coinVideo.AddComponent<Button>();
            Picture("Icon", coinVideo);
            Label("Text", coinVideo, "Награда: 200");
        }
        bonus.SetActive(false);
        return bonus;
    }

    static GameObject Reward(GameObject panels)
    {
        GameObject reward = Make("RewardPanel", panels);
        Label("Text", reward, "Заходи каждый день и получай бонусы!");
        GameObject days = Make("Days", reward);
        // Day i + 1 shows amounts[i], so day 1 shows 100 and day 5 shows 3.
        int[] amounts = { 100, 1, 300, 500, 3 };
        for (int i = 0; i < amounts.Length; i++)
        {
            GameObject day = Make("Day" + (i + 1), days);
            day.AddComponent<Image>();
            Label("Day", day, "День " + (i + 1));
            Label("Amount", day, amounts[i].ToString());
        }
        Button("OK", reward, "OK");
        reward.SetActive(false);
        return reward;
    }
}
