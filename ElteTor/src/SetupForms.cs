namespace ElteTor.SetupForms
{
    // The namespace of the drivers' setup dialogs; each driver part holds its own dialog.
}
