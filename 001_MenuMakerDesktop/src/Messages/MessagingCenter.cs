namespace MenuMakerDesktop;

/// <summary>
/// The keyed messages the view models send (MAUI's own MessagingCenter is no longer public); they
/// go through the app's one bus, whatever the sender.
/// </summary>
public static class MessagingCenter
{
    public static void Send<TSender>(TSender sender, string message) =>
        WeakReferenceMessengerT.Main.Send(message, null, null);

    public static void Send<TSender, TArgs>(TSender sender, string message, TArgs args) =>
        WeakReferenceMessengerT.Main.Send(message, args, typeof(TArgs));
}
