// Stand-in for Boo.Lang, not Boo itself: four scripts import the namespace and use nothing from it.
namespace Boo.Lang { }
