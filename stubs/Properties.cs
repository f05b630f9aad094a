// The player, the host of the engine stand-in, reaches its scene, input and frame state.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Player")]
