// Namespaces of the framework that the game's files import and that hold nothing the game uses.
namespace TallenorCommon.PortalOrganization { }
namespace TallenorCommon.SkinnedMeshSnapshootOrnaments { }
namespace TallenorCommon.RolePartsModelOrganization { }
namespace TallenorCommon.GameResResourceManager { }
namespace TallenorCommon.BaseDefine { }
namespace TallenorPlay { }
namespace GameAudioData { }
