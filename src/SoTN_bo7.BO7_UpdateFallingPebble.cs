using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo7
    {
        /// <summary>
        /// Runs once per frame on the pebble entity in $a0. The state byte at +43 is 1 for a new
        /// pebble (set up, then moved in the same call) and 2 while falling. Any other value
        /// returns untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO7_UpdateFallingPebble(CpuContext c, IMemory m) { var a = (PSMemory)m; // decl alias
            // The 24-byte frame keeps $s0 and $ra, which the Random_bo7 calls would overwrite.
            // Both are restored at L0 on every path.
            c.SP = (uint)(c.SP - 24);
            a.WriteU32((uint)(ulong)(c.SP + 16u), c.S0); // sw $s0, 16($sp)
            c.S0 = c.A0;
            a.WriteU32((uint)(ulong)(c.SP + 20u), c.RA); // sw $ra, 20($sp)
            c.V1 = a.ReadU8((uint)(ulong)(c.S0 + 43u)); // lbu $v1, 43($s0)
            c.V0 = 1u;
            if (c.V1 != c.V0) {
            c.V0 = 2u;
            if (c.V1 != c.V0) {
                goto L0;
            }}
            else
            {
                c.RA = 0x8019391C;
                Random_bo7(c, m);
                // The result is 1 or 2, written to both +12 and +13.
                c.V0 = c.V0 & 1u;
                c.V0 = c.V0 + 1u;
                a.WriteU8((uint)(ulong)(c.S0 + 12u), (byte)c.V0); // sb $v0, 12($s0)
                a.WriteU8((uint)(ulong)(c.S0 + 13u), (byte)c.V0); // sb $v0, 13($s0)
                c.V0 = 96u;
                a.WriteU8((uint)(ulong)(c.S0 + 4u), (byte)c.V0); // sb $v0, 4($s0)
                c.V0 = 128u;
                a.WriteU8((uint)(ulong)(c.S0 + 5u), (byte)c.V0); // sb $v0, 5($s0)
                c.V0 = 48u;
                a.WriteU8((uint)(ulong)(c.S0 + 6u), (byte)c.V0); // sb $v0, 6($s0)
                c.V0 = 160u;
                a.WriteU16((uint)(ulong)(c.S0 + 38u), (ushort)c.V0); // sh $v0, 38($s0)
                c.V0 = 2u;
                a.WriteU16((uint)(ulong)(c.S0 + 50u), (ushort)c.V0); // sh $v0, 50($s0)
                c.RA = 0x80193958;
                Random_bo7(c, m);
                // The fall timer is 16..47 frames. At 2 units per frame the pebble drops 32..94
                // units before the timer ends it.
                c.V0 = c.V0 & 31u;
                c.V0 = c.V0 + 16u;
                a.WriteU8((uint)(ulong)(c.S0 + 31u), (byte)c.V0); // sb $v0, 31($s0)
                c.V0 = 2u;
                a.WriteU8((uint)(ulong)(c.S0 + 43u), (byte)c.V0); // sb $v0, 43($s0)
            }
            c.V0 = a.ReadU16((uint)(ulong)(c.S0 + 10u)); // lhu $v0, 10($s0)
            c.V1 = a.ReadU8((uint)(ulong)(c.S0 + 31u)); // lbu $v1, 31($s0)
            c.V0 = c.V0 + 2u;
            // The byte decrement wraps, so a timer that is already 0 becomes 255.
            c.V1 = c.V1 - 1u;
            a.WriteU16((uint)(ulong)(c.S0 + 10u), (ushort)c.V0); // sh $v0, 10($s0)
            // This shift and the arithmetic shift back sign-extend the new 16-bit value at +10, so
            // the signed test against 161 works for negative values.
            c.V0 = c.V0 << 16;
            c.A0 = 2147942400u;
            c.A0 = (uint)(short)a.ReadU16((uint)(ulong)(c.A0 + 12434u)); // lh $a0, 12434($a0)
            c.V0 = (uint)((int)c.V0 >> 16);
            a.WriteU8((uint)(ulong)(c.S0 + 31u), (byte)c.V1); // sb $v1, 31($s0)
            c.V1 = c.V1 & 255u;
            // When the timer runs out, the pebble stops whatever the sum below is. Otherwise it
            // stops only once the global halfword plus the value at +10 reaches 161.
            if (c.V1 == 0u) {
                c.V0 = c.A0 + c.V0;
            }
            else
            {
            c.V0 = c.A0 + c.V0;
            c.V0 = (uint)((int)c.V0 < 161 ? 1 : 0);
            if (c.V0 != 0u) {
                goto L0;
            }}
            c.V0 = 8u;
            a.WriteU16((uint)(ulong)(c.S0 + 50u), (ushort)c.V0); // sh $v0, 50($s0)
            a.WriteU8((uint)(ulong)(c.S0 + 43u), (byte)0); // sb $zero, 43($s0)
            L0:
            c.RA = a.ReadU32((uint)(ulong)(c.SP + 20u)); // lw $ra, 20($sp)
            c.S0 = a.ReadU32((uint)(ulong)(c.SP + 16u)); // lw $s0, 16($sp)
            c.SP = (uint)(c.SP + 24);
            return;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801939CC(CpuContext c, IMemory m) { var a = (PSMemory)m; // decl alias
            c.SP = (uint)(c.SP - 24);
            a.WriteU32((uint)(ulong)(c.SP + 16u), c.S0); // sw $s0, 16($sp)
            c.S0 = c.A0;
            a.WriteU32((uint)(ulong)(c.SP + 20u), c.RA); // sw $ra, 20($sp)
            c.V1 = a.ReadU16((uint)(ulong)(c.S0 + 44u)); // lhu $v1, 44($s0)
            if (c.V1 == 0u) {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 != c.V0) {
                    goto L1;
                }
                goto L0;
            }
            c.A0 = 2149056512u;
            // addiu $a0, $a0, 1108
            c.A0 = c.A0 + 1108u;
            c.RA = 0x80193A0C;
            BO7_InitializeEntity(c, m);
            c.V1 = 3u;
            c.V0 = 32767u;
            a.WriteU16((uint)(ulong)(c.S0 + 62u), (ushort)c.V0); // sh $v0, 62($s0)
            c.V0 = 6u;
            a.WriteU8((uint)(ulong)(c.S0 + 70u), (byte)c.V0); // sb $v0, 70($s0)
            c.V0 = 8u;
            a.WriteU16((uint)(ulong)(c.S0 + 86u), (ushort)c.V1); // sh $v1, 86($s0)
            a.WriteU16((uint)(ulong)(c.S0 + 60u), (ushort)c.V1); // sh $v1, 60($s0)
            a.WriteU8((uint)(ulong)(c.S0 + 71u), (byte)c.V0); // sb $v0, 71($s0)
            c.V0 = 2147745792u;
            // A nonzero global flag raises +86 from 3 to 4. The flag is set to 1 below, so every
            // set-up that runs after a trigger starts at 4.
            c.V0 = a.ReadU8((uint)(ulong)(c.V0 - 16836u)); // lbu $v0, -16836($v0)
            if (c.V0 == 0u) {
                c.V0 = 4u;
            }
            else
            {
                c.V0 = 4u;
                a.WriteU16((uint)(ulong)(c.S0 + 86u), (ushort)c.V0); // sh $v0, 86($s0)
            }
            L0:
            c.V0 = a.ReadU16((uint)(ulong)(c.S0 + 68u)); // lhu $v0, 68($s0)
            // The trigger runs only while +68 is nonzero. It calls two routines through pointers,
            // with arguments 1600 and 80, and then advances the state.
            if (c.V0 != 0u) {
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32((uint)(ulong)(c.V0 - 14372u)); // lw $v0, -14372($v0)
                c.A0 = 1600u;
                c.RA = 0x80193A6C;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); // jalr $v0
                c.V1 = 2147745792u;
                // The second pointer is read only after the first call returns.
                c.V1 = a.ReadU32((uint)(ulong)(c.V1 - 14228u)); // lw $v1, -14228($v1)
                c.V0 = 1u;
                c.At = 2147745792u;
                a.WriteU8((uint)(ulong)(c.At - 16836u), (byte)c.V0); // sb $v0, -16836($at)
                c.A0 = 80u;
                c.RA = 0x80193A88;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1); // jalr $v1
                c.V0 = a.ReadU16((uint)(ulong)(c.S0 + 44u)); // lhu $v0, 44($s0)
                c.V1 = 4u;
                a.WriteU16((uint)(ulong)(c.S0 + 86u), (ushort)c.V1); // sh $v1, 86($s0)
                c.V0 = c.V0 + 1u;
                a.WriteU16((uint)(ulong)(c.S0 + 44u), (ushort)c.V0); // sh $v0, 44($s0)
            }
            L1:
            c.RA = a.ReadU32((uint)(ulong)(c.SP + 20u)); // lw $ra, 20($sp)
            c.S0 = a.ReadU32((uint)(ulong)(c.SP + 16u)); // lw $s0, 16($sp)
            c.SP = (uint)(c.SP + 24);
            return;
        }
    }
}
