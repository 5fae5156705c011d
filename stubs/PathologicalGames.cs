// Stand-in of the PathologicalGames library's namespace: GameWin imports it and calls nothing of it.
namespace PathologicalGames
{
    static class Imported
    {
    }
}
