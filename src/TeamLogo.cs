using UnityEngine;

/// <summary>
/// Team images by TeamName: the logo, the small logo and the name. They are blank placeholder
/// textures named after the team, made once.
/// </summary>
public class TeamLogo : MonoInstance<TeamLogo>
{
	private static Texture[] logos;
	private static Texture[] smallLogos;
	private static Texture[] names;

	public Texture getLogo(TeamName team)
	{
		return getTexture(ref logos, "logo_", team);
	}

	public Texture getSmallLogo(TeamName team)
	{
		return getTexture(ref smallLogos, "logo_small_", team);
	}

	public Texture getName(TeamName team)
	{
		return getTexture(ref names, "name_", team);
	}

	private static Texture getTexture(ref Texture[] textures, string prefix, TeamName team)
	{
		if(textures == null)
		{
			textures = new Texture[ChampionshipsController.TEAM_COUNT];
			for(int i = 0; i < textures.Length; i++)
			{
				textures[i] = new Texture();
				textures[i].name = prefix + (TeamName)i;
			}
		}
		return textures[(int)team];
	}
}
