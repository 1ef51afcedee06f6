/*
 * Contract for components that are given two connections and a password through Init.
 */
namespace BDataManager.Interfaces
{
    public interface IConnectionUser
    {
        void Init(ConnectionData programmConnection, string password, ConnectionData parentConnection);
    }
}
