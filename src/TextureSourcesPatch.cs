
/*
 * Registers named texture source regions by calling TextureSources.Declare once per line in the
 * listed order, with "alucard" declared twice using different second numeric arguments.
 */
namespace Recompiled;

/// <summary>
/// Declares the texture source regions used by the game.
/// </summary>
public static class TextureSourcesPatch
{
	public static void Register()
	{
		TextureSources.Declare("alucard",			512,256,	64,		256,	0,	0,		true,		true	);
		TextureSources.Declare("alucard",			0,	256,	64,		256,	0,	0,		true,		true	);
		// tileset is the only entry whose fifth and sixth arguments are nonzero.
		TextureSources.Declare("tileset",			512,0,		512,	256,	16,	16,		false,		false	);
		TextureSources.Declare("entities",			64,	256,	448,	256,	0,	0,		false,		false	);
		TextureSources.Declare("weapons",			576,256,	64,		256,	0,	0,		false,		false	);
		// items is the only entry with the last flag true and the one before it false.
		TextureSources.Declare("items",				640,384,	32,		64,		0,	0,		false,		true	);
		TextureSources.Declare("familiars",			704,256,	64,		256,	0,	0,		false,		false	);
		TextureSources.Declare("hud",				960,256,	64,		256,	0,	0,		false,		false	);
		TextureSources.Declare("dra",				512,256,	512,	256,	0,	0,		false,		false	);
	}
}
