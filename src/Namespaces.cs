// Namespaces that files of the game import (Enemy, JianCi and LandBroken use SPool, Datapool uses
// Stores) but take no type from.
namespace SPool { }
namespace Stores { }
