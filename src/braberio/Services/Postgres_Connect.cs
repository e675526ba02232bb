/*
 * Declares an empty static class, which has no members and cannot be instantiated.
 */
namespace braberio.Services
{
    public static class Postgres_Connect
    {
    }
}
