/*
 * Declares callback signatures for backup and error notifications, fixing what arguments each
 * notification hands to its listeners.
 */
namespace lorretia;

internal delegate void BackupCreatedHandler(bool success, string message);
internal delegate void BackupDeletedHandler(int id);
internal delegate void BackupListChangedHandler();
internal delegate void BackupListEmptyHandler();
/// <summary>
/// The item arrives as object, so listeners must cast it to the type they expect.
/// </summary>
internal delegate void BackupSelectionChangedHandler(object item);
internal delegate void BackupSetupHandler();
internal delegate void BackupStateHandler();
internal delegate void ErrorHandler(string error);
