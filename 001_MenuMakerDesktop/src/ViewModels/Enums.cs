namespace MenuMakerDesktop.ViewModels;

/// <summary>Which list the gallery shows: the saved menus, the templates or the paper sizes.</summary>
public enum MenuState
{
    Menu,
    Templates,
    PaperItem
}

public enum PageOrientation
{
    Vertical,
    Horizontal
}

/// <summary>The kind of a menu entry; its name keys the style dictionaries of a menu file.</summary>
public enum TypeSelection
{
    Heading,
    Item,
    Text,
    Image
}

public enum PagePadding
{
    Left,
    Top,
    Right,
    Bottom
}

public enum PaymentInterval
{
    DISCOUNT,
    WEEKLY,
    YEARLY,
    LIFETIME
}

public enum SubscriptionState
{
    Standard,
    Subscribed,
    Expired,
    Migrate
}

/// <summary>The store a subscription was bought in.</summary>
public enum SubscriptionType
{
    GooglePlay,
    AppleStore
}
