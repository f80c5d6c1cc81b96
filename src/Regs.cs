/*
 * The marker that Session.LastProcess holds while the detail pages are being collected, so that a
 * window opened on an unfinished session goes on with them.
 */
namespace Obsalin
{
    public static class Regs
    {
        public static string F() => "GetDetail";
    }
}
