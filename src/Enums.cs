/// <summary>
/// Most have one member; eBGSoundSource and eEffectSoundSource values index SoundsHandler's clip
/// arrays.
/// </summary>
public enum eGameState
{
    None
}

public enum eCONTROLS
{
    None
}

public enum eMODE
{
    Levels
}

public enum eDEVICEQUALITY
{
    Low
}

public enum eBGSoundSource
{
    Menu,
    Upgrade
}

public enum eEffectSoundSource
{
    Button
}
