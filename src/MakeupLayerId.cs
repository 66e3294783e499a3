/// <summary>
/// The paint layers of the face, bottom to top.
/// </summary>
public enum MakeupLayerId
{
	LayerId_Rouge,
	LayerId_EyeShadow,
	LayerId_EyeLine,
	LayerId_LipGloss,
}
