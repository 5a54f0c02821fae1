// Stand-in for the OpenMetaverse client library's value types and settings: only the members
// that this project calls, written from its callers.
using System;

namespace OpenMetaverse
{
    /// <summary>
    /// A 128-bit id, written in the 8-4-4-4-12 form.
    /// </summary>
    public struct UUID : IEquatable<UUID>
    {
        public Guid Guid;
        public static readonly UUID Zero = new UUID(Guid.Empty);

        public UUID(string val) { Guid = new Guid(val); }
        public UUID(Guid val) { Guid = val; }

        public static UUID Random() { return new UUID(Guid.NewGuid()); }

        public bool Equals(UUID other) { return Guid == other.Guid; }
        public override bool Equals(object obj) { return (obj is UUID) && Equals((UUID)obj); }
        public override int GetHashCode() { return Guid.GetHashCode(); }
        public override string ToString() { return Guid.ToString("D"); }

        public static bool operator ==(UUID a, UUID b) { return a.Guid == b.Guid; }
        public static bool operator !=(UUID a, UUID b) { return a.Guid != b.Guid; }
    }

    /// <summary>
    /// A position in a region, in metres.
    /// </summary>
    public struct Vector3 : IEquatable<Vector3>
    {
        public float X;
        public float Y;
        public float Z;
        public static readonly Vector3 Zero = new Vector3(0f, 0f, 0f);

        public Vector3(float x, float y, float z) { X = x; Y = y; Z = z; }

        public static float Distance(Vector3 a, Vector3 b)
        {
            float dx = a.X - b.X, dy = a.Y - b.Y, dz = a.Z - b.Z;
            return (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        public bool Equals(Vector3 other) { return X == other.X && Y == other.Y && Z == other.Z; }
        public override bool Equals(object obj) { return (obj is Vector3) && Equals((Vector3)obj); }
        public override int GetHashCode() { return X.GetHashCode() ^ Y.GetHashCode() ^ Z.GetHashCode(); }

        public static bool operator ==(Vector3 a, Vector3 b) { return a.Equals(b); }
        public static bool operator !=(Vector3 a, Vector3 b) { return !a.Equals(b); }
    }

    public static class Animations
    {
        public static readonly UUID STAND = new UUID("2408fe9e-df1d-1d7d-f4ff-1384fa7b350f");
    }

    public static class Settings
    {
        public static string RESOURCE_DIR = "openmetaverse_data";
        /// <summary>
        /// The login URL; its host and port are the grid's.
        /// </summary>
        public static string LOGIN_SERVER = "http://127.0.0.1:9000/";
    }

    /// <summary>
    /// An item of the avatar's inventory, such as a skin to wear.
    /// </summary>
    public class InventoryItem
    {
        public UUID UUID;
        public string Name = "";

        public InventoryItem(UUID itemID) { UUID = itemID; }
    }

    // Named only by AssetManager.cs.
    public class XferDownload { }
    public class AssetUpload { }
}
