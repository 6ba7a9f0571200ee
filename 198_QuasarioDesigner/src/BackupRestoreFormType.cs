/*
 * Two modes, restore (0) and backup (1), for one form.
 */
namespace Quasario.Designer
{
    public enum BackupRestoreFormType
    {
        Restore = 0,
        Backup = 1
    }
}
