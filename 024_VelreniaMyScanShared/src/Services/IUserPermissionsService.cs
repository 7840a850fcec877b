/*
 * Permission checks that run a granted callback; for permission groups they also take a denied
 * callback.
 */
using System;
namespace Velrenia.MyScan.Shared.Services
{
    public interface IUserPermissionsService
    {
        void IsCameraPermissionGranted(Action grantedAction);

        void CheckPermissionGroup(string[] permissionsGroup, Action grantedAction, Action deniedAction);
    }
}
