namespace Recompiled {
    public static partial class SoTN_lib {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityHeartDrop_lib(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
            // Reserves a 24-byte frame and saves RA at SP+16; both are restored at L1, which every
            // path reaches.
            c.SP = c.SP - 24u;
            // A2 keeps the entity pointer for the whole routine, because A0 is reused as scratch
            // below.
            c.A2 = c.A0;
            a.WriteU32(c.SP + 16u, c.RA);
            // The halfword at +44 selects the path: zero runs the one-time setup branch, nonzero
            // skips to the flag handling at 57.
            c.V0 = a.ReadU16(c.A2 + 44u);
            if (c.V0 != 0u) {
                // Keeps a 1 for steps 1 to 4, which the test at 58 uses; step 5 and above go
                // straight to the dispatch.
                c.V0 = (uint)(c.V0 < 5u ? 1 : 0);
            } else {
                c.V0 = (uint)(c.V0 < 5u ? 1 : 0);
                c.V0 = a.ReadU16(c.A2 + 48u);
                // Derives a bit index from the halfword at +48 and saves it at +180 for step 5
                // later; for example, 3 gives 115.
                c.A0 = c.V0 + 112u;
                c.V0 = c.A0;
                a.WriteU16(c.A2 + 180u, (ushort)c.V0);
                c.V0 = c.V0 & 65535u;
                // Splits the index into byte offset (index>>3) and bit (index&7); 115 gives byte
                // 14, bit 3.
                c.V0 = c.V0 >> 3;
                c.At = 2147745792u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU8(c.At - 16660u);
                c.V1 = c.A0 & 7u;
                c.V0 = (uint)((int)c.V0 >> ((int)c.V1 & 31));
                c.V0 = c.V0 & 1u;
                // If the flag bit is already set, the entity is destroyed and the per-frame call
                // at L0 is skipped.
                if (c.V0 == 0u) {
                    c.A0 = c.A0 - 112u;
                } else {
                    c.A0 = c.A0 - 112u;
                    c.A0 = c.A2;
                    c.RA = 2149351884u;
                    DestroyEntity_lib(c, m);
                    goto L1;
                }
                c.V0 = c.A0 & 65535u;
                c.V0 = c.V0 << 1;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.A0 = a.ReadU16(c.At + 6800u);
                // Table values below 128 pick one routine address for +184; other values pick a
                // second one and are reduced by 128, so 130 becomes 2.
                c.V0 = (uint)(c.A0 < 128u ? 1 : 0);
                if (c.V0 != 0u) {
                    c.V0 = 2149318656u;
                    c.V0 = c.V0 + 25584u;
                    a.WriteU32(c.A2 + 184u, c.V0);
                } else {
                    c.V0 = 2149318656u;
                    c.V0 = c.V0 + 28164u;
                    a.WriteU32(c.A2 + 184u, c.V0);
                    c.A0 = c.A0 - 128u;
                }
                c.V0 = 32768u;
                c.V0 = c.A0 + c.V0;
                // Stores the value with bit 15 set back into +48.
                a.WriteU16(c.A2 + 48u, (ushort)c.V0);
                goto L0;
            }
            c.A0 = a.ReadU16(c.A2 + 180u);
            if (c.V0 != 0u) {
                // When the byte at +72 is nonzero, this sets the same flag bit tested at 27 and
                // moves the step to 5.
                c.V0 = a.ReadU8(c.A2 + 72u);
                if (c.V0 == 0u) {
                    c.A1 = c.A0 >> 3;
                } else {
                    c.A1 = c.A0 >> 3;
                    c.A0 = c.A0 & 7u;
                    c.V0 = 1u;
                    c.At = 2147745792u;
                    c.At = c.At + c.A1;
                    c.V1 = a.ReadU8(c.At - 16660u);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V1 = c.V1 | c.V0;
                    c.V0 = 5u;
                    c.At = 2147745792u;
                    c.At = c.At + c.A1;
                    a.WriteU8(c.At - 16660u, (byte)c.V1);
                    a.WriteU16(c.A2 + 44u, (ushort)c.V0);
                }
            }
            L0: ;
            // Calls the routine stored at +184 with the entity in A0, every frame unless the
            // entity was destroyed.
            c.V0 = a.ReadU32(c.A2 + 184u);
            c.A0 = c.A2;
            c.RA = 2149352068u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            L1: ;
            c.RA = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityMessageBox_lib(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            // Each pre-hook can stop the call by returning false, so the implementation runs only
            // if both hooks allow it, in this order.
            if (!ZalriVel.Runtime.Context.PreHook.Run(Recompiled.Translation.ScriptFunctions_lib.EntityMessageBox_lib, c, m))
                return;

            if (!ZalriVel.Runtime.Context.PreHook.Run(Recompiled.Translation.TextPatches.MessageBox, c, m))
                return;

            EntityMessageBox_lib_Impl(c, m);
        }
    }
}
