namespace Recompiled {
    using global::ZalriVel.Runtime;
    using global::ZalriVel.Runtime.Context;
    using global::ZalriVel.Runtime.Memory;
    using System.Runtime.CompilerServices;

    public static partial class SoTN_te5 {
        /// <summary>
        /// Pointer word sits at 0x80070000 - 0x3D94 = 0x8006C26C and is reloaded before each group
        /// of stores. The halfword at 0x2C gets only the argument's low byte, so an A0 of 0x1234
        /// stores 0x0034.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CC2C8(CpuContext c, IMemory m) {
            // Throws InvalidCastException unless m is a PSMemory.
            PSMemory a = (PSMemory)m;
            /* lui $v0, 0x8007 */ c.V0 = 2147942400u;
            /* lw $v0, -0x3d94($v0) */ c.V0 = a.ReadU32(c.V0 - 15764u);
            /* sb $zero, 0x7c($v0) */ a.WriteU8(c.V0 + 124u, (byte)0);
            /* lui $v1, 0x8007 */ c.V1 = 2147942400u;
            /* lw $v1, -0x3d94($v1) */ c.V1 = a.ReadU32(c.V1 - 15764u);
            /* sh $zero, 0x50($v0) */ a.WriteU16(c.V0 + 80u, (ushort)0);
            /* sh $zero, 0x52($v0) */ a.WriteU16(c.V0 + 82u, (ushort)0);
            /* sb $zero, 0x7d($v1) */ a.WriteU8(c.V1 + 125u, (byte)0);
            /* lui $v0, 0x8007 */ c.V0 = 2147942400u;
            /* lw $v0, -0x3d94($v0) */ c.V0 = a.ReadU32(c.V0 - 15764u);
            /* sb $zero, 0x7e($v0) */ a.WriteU8(c.V0 + 126u, (byte)0);
            /* lui $v0, 0x8007 */ c.V0 = 2147942400u;
            /* lw $v0, -0x3d94($v0) */ c.V0 = a.ReadU32(c.V0 - 15764u);
            /* andi $a0, $a0, 0xff */ c.A0 = c.A0 & 255u;
            /* sh $a0, 0x2c($v0) */ a.WriteU16(c.V0 + 44u, (ushort)(c.A0 & 65535u));
            // A0 keeps its masked value and V0 and V1 keep the loaded pointer, all visible to the
            // caller through c.
            return;
        }
    }
}
