// Stands in for the Android host's start of the app: the publisher's server on 127.0.0.1, the app's endpoint setting, the launcher icon; then prints what the screen shows.
using System;
using System.Threading;
using Publisher;

using (var server = PublisherServer.Start ()) {
	PelmeZo.Helpers.Settings.WebEndPointSettings = server.BaseUrl;
	Console.WriteLine ($"Publisher at {server.BaseUrl}");

	AndroidHost.Device.Launch (typeof (PelmeZo.Android.MainActivity).Assembly);
	AndroidHost.Device.WaitFor (() => AndroidHost.Device.CurrentPage != null, 5000);
	Thread.Sleep (500);

	// Under a modal page (the language choice, on a first start) lies the intro page: both are printed.
	Console.Write (AndroidHost.Device.DescribePage (AndroidHost.Device.Application.MainPage));
	foreach (var modal in AndroidHost.Device.ModalStack) {
		Console.WriteLine ("over it:");
		Console.Write (AndroidHost.Device.DescribePage (modal));
	}
	foreach (var dialog in AndroidHost.Device.OpenDialogs)
		Console.WriteLine ($"dialog {dialog}");

	AndroidHost.Device.Reset ();
}
