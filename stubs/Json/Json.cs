// Stand-in for the namespace Json that ClientServerData imports: nothing of it is used (the
// profile is sent as Newtonsoft JSON), and a namespace exists through a type.
namespace Json { internal static class Marker { } }
