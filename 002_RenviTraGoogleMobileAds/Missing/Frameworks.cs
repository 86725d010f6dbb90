// Stand-in for the iOS host frameworks that files in src/ import but use nothing from. An assembly
// holds no namespace without types, so the host stand-in (stubs/IosHost) can't give them: they
// are declared here.
namespace AppTrackingTransparency { }
namespace AVFoundation { }
namespace CoreAnimation { }
namespace CoreData { }
namespace CoreImage { }
namespace CoreLocation { }
namespace CoreMedia { }
namespace Metal { }
namespace MetalKit { }
namespace ModelIO { }
namespace NetworkExtension { }
namespace SceneKit { }
namespace SpriteKit { }
namespace StoreKit { }
namespace OpenTK { }
