/*
 * Entity routines that work on a CpuContext register set and PSMemory. Each saves RA and the
 * callee-saved registers it uses in a stack frame and restores them on every exit.
 * func_us_801C2CD8 and func_us_801C2E7C each run a state machine kept in the halfword at offset 44
 * of the entity passed in A0, with a counter in the halfword at 124; func_us_801C2B24 uses that
 * halfword only to decide whether to initialise. A global byte links them: func_us_801C2CD8 and
 * func_us_801C3308 set it to 1, and func_us_801C2CD8 state 0 and every call of func_us_801C2E7C
 * read it. CreateExplosionPuff_no0 makes up to six child entities that share two random values.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled
{
    public static partial class SoTN_no0
    {
        /// <summary>
        /// Takes an entity in A0 and keeps it in S0. While its halfword at 44 is zero, the entity
        /// is initialised. On calls where a global word passes the check below, the halfword at 48
        /// picks the action: 0 makes one indirect call with 1719; 1 and 2 compute a byte clamped to
        /// 0..127 and call with A2 = 8 or -8; any value above 2 does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801C2B24(CpuContext c, IMemory m)
        {
            var _m = (PSMemory)m;
            // S0 and RA are saved in a 24-byte frame and restored at the shared exit label, so
            // every path has to end there.
            c.SP -= 24u;
            _m.WriteU32(c.SP + (uint)16, c.S0);
            c.S0 = c.A0;
            _m.WriteU32(c.SP + (uint)20, c.RA);
            c.V0 = _m.ReadU16(c.S0 + (uint)44);
            if (c.V0 != 0u)
            {
                c.V0 = 2290614272u;
            }
            else
            {
                // Initialisation gets A0 pointing 2696 bytes past a fixed base. The multiplier in
                // V0 is reloaded after the call because the callee may change V0.
                c.V0 = 2290614272u;
                c.A0 = 2149056512u;
                c.A0 += 2696u;
                c.RA = 2149329748u;
                InitializeEntity_no0(c, m);
                c.V0 = 2290614272u;
            }
            c.A0 = 2147745792u;
            c.A0 = _m.ReadU32(c.A0 - 13928);
            c.V0 |= 34953u;
            // mult
            {
                var result = (ulong)c.A0 * c.V0;
                c.LO = (uint)result;
                c.HI = (uint)(result >> 32);
            }
            // The high word of the unsigned product is shifted right by 5, then multiplied back by
            // 60 (times 16, minus itself, times 4) and compared with the loaded word. Work
            // continues only on an exact match: if the rebuilt value is 180, a loaded 180 goes on
            // and 181 returns at once.
            c.V1 = c.HI;
            c.V1 >>= 5;
            c.V0 = c.V1 << 4;
            c.V0 -= c.V1;
            c.V0 <<= 2;
            if (c.A0 != c.V0)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                // The halfword at 48 selects the branch. Because it is zero-extended, a value
                // below 2 that is not 1 can only be 0.
                c.A0 = _m.ReadU16(c.S0 + (uint)48);
                if (c.A0 == c.V0)
                {
                    c.V0 = ((int)c.A0 < (int)2u) ? 1u : 0;
                }
                else
                {
                    c.V0 = ((int)c.A0 < (int)2u) ? 1u : 0;
                    if (c.V0 != 0u)
                    {
                        if (c.A0 != 0u)
                        {
                            goto label_us_801c2cbc;
                        }
                    }
                    else
                    {
                        c.V0 = 2u;
                        if (c.A0 == c.V0)
                        {
                            c.A0 = 1717960704u;
                            goto label_us_801c2c08;
                        }
                        c.A0 = 1717960704u;
                        goto label_us_801c2cbc;
                    }
                    // Selector 0 calls the function pointer held in a global word with A0 = 1719
                    // and returns.
                    c.V0 = 2147745792u;
                    c.V0 = _m.ReadU32(c.V0 - 14372);
                    c.A0 = 1719u;
                    c.RA = 2149329876u;
                    Dispatcher.Call(c, m, c.V0);
                    goto label_us_801c2cbc;
                }
                // Selector 1 adds two signed halfword globals, subtracts 448 and doubles the
                // result. It then takes the signed high word of a product with a constant
                // assembled from two halves, here and at the OR below.
                c.A0 = 1717960704u;
                c.V1 = 2147942400u;
                c.V1 = (uint)(short)(_m.ReadU16(c.V1 + (uint)12430));
                c.V0 = 2147942400u;
                c.V0 = (uint)(short)(_m.ReadU16(c.V0 + (uint)13274));
                c.A0 |= 26215u;
                c.V1 += c.V0;
                c.V1 -= 448u;
                c.V1 <<= 1;
                // mult
                {
                    var result = (long)(int)c.V1 * (long)(int)c.A0;
                    c.LO = (uint)result;
                    c.HI = (uint)(result >> 32);
                }
                // Subtracting the sign word (all ones when V1 is negative) adds one to the shifted
                // high word for negative inputs. The quotient is therefore rounded toward zero.
                c.V1 = (uint)(((int)c.V1) >> 31);
                c.V0 = c.HI;
                c.V0 = (uint)(((int)c.V0) >> 1);
                c.V0 -= c.V1;
                c.A1 = c.V0;
                // Only the low 16 bits, sign-extended, are clamped. A negative value gives A1 = 0,
                // 128 or more gives 127, and anything else is kept: 200 becomes 127, -3 becomes 0,
                // 50 stays 50.
                c.V0 <<= 16;
                c.V0 = (uint)(((int)c.V0) >> 16);
                if ((int)c.V0 >= 0)
                {
                    c.V0 = ((int)c.V0 < (int)128u) ? 1u : 0;
                }
                else
                {
                    c.V0 = ((int)c.V0 < (int)128u) ? 1u : 0;
                    c.A1 = 0u;
                    goto label_us_801c2b90;
                }
                if (c.V0 != 0u)
                {
                    c.A0 = 1719u;
                    goto label_us_801c2b94;
                }
                c.A0 = 1719u;
                c.A1 = 127u;
            label_us_801c2b90:
                c.A0 = 1719u;
            // Every clamp outcome meets here with A0 = 1719, and A1 is masked to a byte.
            label_us_801c2b94:
                c.A1 &= 255u;
                // Selector 1 passes A2 = 8 with the function pointer from a second global word.
                c.V0 = 2147745792u;
                c.V0 = _m.ReadU32(c.V0 - 14248);
                c.A2 = 8u;
                goto label_us_801c2c98;
            // Selector 2 starts from 320 minus the second halfword global instead of the sum of
            // both. It then runs the same rounded quotient and clamp.
            label_us_801c2c08:
                c.A0 |= 26215u;
                c.V0 = 2147942400u;
                c.V0 = (uint)(short)(_m.ReadU16(c.V0 + (uint)13274));
                c.V1 = 320u;
                c.V1 -= c.V0;
                c.V1 <<= 1;
                // mult
                {
                    var result = (long)(int)c.V1 * (long)(int)c.A0;
                    c.LO = (uint)result;
                    c.HI = (uint)(result >> 32);
                }
                c.V1 = (uint)(((int)c.V1) >> 31);
                c.V0 = c.HI;
                c.V0 = (uint)(((int)c.V0) >> 1);
                c.V0 -= c.V1;
                c.A1 = c.V0;
                c.V0 <<= 16;
                c.V0 = (uint)(((int)c.V0) >> 16);
                if ((int)c.V0 >= 0)
                {
                    c.V0 = ((int)c.V0 < (int)128u) ? 1u : 0;
                }
                else
                {
                    c.V0 = ((int)c.V0 < (int)128u) ? 1u : 0;
                    c.A1 = 0u;
                    goto label_us_801c2cb4;
                }
                if (c.V0 != 0u)
                {
                    c.A0 = 1719u;
                    goto label_us_801c2cb8;
                }
                c.A0 = 1719u;
                c.A1 = 127u;
            label_us_801c2cb4:
                c.A0 = 1719u;
            label_us_801c2cb8:
                c.A1 &= 255u;
                c.V0 = 2147745792u;
                c.V0 = _m.ReadU32(c.V0 - 14248);
                // 4294967288 is -8 as a signed word. This is the only argument that differs from
                // selector 1.
                c.A2 = 4294967288u;
            // Selectors 1 and 2 share this single indirect call, with A0, A1 and A2 already set.
            label_us_801c2c98:
                c.RA = 2149330116u;
                Dispatcher.Call(c, m, c.V0);
            }
// Every path ends here to restore RA and S0 and release the frame.
label_us_801c2cbc:
            c.RA = _m.ReadU32(c.SP + (uint)20);
            c.S0 = _m.ReadU32(c.SP + (uint)16);
            c.SP += 24u;
            return;
        }

        /// <summary>
        /// Queries collision for the entity in A0 and keeps the result in V1. It then steps the
        /// state halfword at 44: state 0 sets the entity up, state 1 reacts to contact, state 2
        /// alternates a global word, and any other state returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801C2CD8(CpuContext c, IMemory m)
        {
            var _m = (PSMemory)m;
            c.SP -= 24u;
            _m.WriteU32(c.SP + (uint)16, c.S0);
            c.S0 = c.A0;
            // The collision query receives the entity plus 16, 8 and 5 in A1 to A3.
            c.A1 = 16u;
            c.A2 = 8u;
            _m.WriteU32(c.SP + (uint)20, c.RA);
            c.A3 = 5u;
            c.RA = 2149330168u;
            GetPlayerCollisionWith_no0(c, m);
            c.A0 = _m.ReadU16(c.S0 + (uint)44);
            // A1 = 1 stays live into state 2, where it is the value stored on odd counts.
            c.A1 = 1u;
            if (c.A0 == c.A1)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.V0 = ((int)c.A0 < (int)2u) ? 1u : 0;
                if (c.V0 != 0u)
                {
                    if (c.A0 != 0u)
                    {
                        goto label_us_801c2e58;
                    }
                }
                else
                {
                    c.V0 = 2u;
                    if (c.A0 != c.V0)
                    {
                        goto label_us_801c2e58;
                    }
                    goto label_us_801c2d24;
                }
                // State 0 initialises with data 2792 bytes past the base. It then stores
                // 0xFFFF8001 truncated to the halfword 32769 at 84, 45 at 86 and 158 at 36.
                c.A0 = 2149056512u;
                c.A0 += 2792u;
                c.RA = 2149330248u;
                InitializeEntity_no0(c, m);
                c.V0 = 4294934529u;
                _m.WriteU16(c.S0 + (uint)84, (ushort)c.V0);
                c.V0 = 45u;
                _m.WriteU16(c.S0 + (uint)86, (ushort)c.V0);
                c.V0 = 158u;
                _m.WriteU16(c.S0 + (uint)36, (ushort)c.V0);
                c.V0 = 2147745792u;
                // If the shared flag byte is still zero, the state halfword is left as found. If
                // the flag is set, the state jumps straight to 3 and the halfword at offset 6
                // grows by 4.
                c.V0 = _m.ReadU8(c.V0 - 16915);
                if (c.V0 == 0u)
                {
                    c.V1 = 3u;
                    goto label_us_801c2e58;
                }
                c.V1 = 3u;
                c.V0 = _m.ReadU16(c.S0 + (uint)6);
                _m.WriteU16(c.S0 + (uint)44, (ushort)c.V1);
                c.V0 += 4u;
                _m.WriteU16(c.S0 + (uint)6, (ushort)c.V0);
                goto label_us_801c2e58;
            }
            // State 1 does work only when bit value 4 is set in the collision result. It then adds
            // 32768 to both the entity's word at 4 and a global word, keeping the two in step.
            c.V0 = c.V1 & 4u;
            if (c.V0 == 0u)
            {
                c.V1 = 32768u;
                goto label_us_801c2e58;
            }
            c.V1 = 32768u;
            c.V0 = _m.ReadU32(c.S0 + (uint)4);
            c.V0 += c.V1;
            _m.WriteU32(c.S0 + (uint)4, c.V0);
            c.V0 = 2147942400u;
            c.V0 = _m.ReadU32(c.V0 + (uint)13276);
            c.V0 += c.V1;
            c.At = 2147942400u;
            _m.WriteU32(c.At + (uint)13276, c.V0);
            // The counter at 124 rises by one on each touching call and is compared,
            // sign-extended, with 9. Starting from 0, the ninth touching call makes it 9 and falls
            // through.
            c.V0 = _m.ReadU16(c.S0 + (uint)124);
            c.V0 += 1u;
            _m.WriteU16(c.S0 + (uint)124, (ushort)c.V0);
            c.V0 <<= 16;
            c.V0 = (uint)(((int)c.V0) >> 16);
            c.V0 = ((int)c.V0 < (int)9u) ? 1u : 0;
            if (c.V0 != 0u)
            {
                goto label_us_801c2e58;
            }
            // This step calls the global function pointer with 1653 and raises the shared flag
            // byte to 1. It then moves to state 2 through the common store below.
            c.V0 = 2147745792u;
            c.V0 = _m.ReadU32(c.V0 - 14372);
            c.A0 = 1653u;
            c.RA = 2149330420u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 1u;
            c.At = 2147745792u;
            _m.WriteU8(c.At - 16915, (byte)c.V0);
            c.V0 = _m.ReadU16(c.S0 + (uint)44);
            c.V0 += 1u;
            goto label_us_801c2d18;
        // State 2 increments the counter but tests its old value. An odd old value writes 1 (from
        // A1) to a global word and an even one writes -1, so the word alternates on each call.
        label_us_801c2d24:
            c.V0 = _m.ReadU16(c.S0 + (uint)124);
            c.V1 = c.V0 << 16;
            c.V1 = (uint)(((int)c.V1) >> 16);
            c.V0 += 1u;
            _m.WriteU16(c.S0 + (uint)124, (ushort)c.V0);
            c.V0 = c.V1 & 1u;
            if (c.V0 == 0u)
            {
                c.V0 = 4294967295u;
            }
            else
            {
                c.V0 = 4294967295u;
                c.At = 2147942400u;
                _m.WriteU32(c.At - 15456, c.A1);
                c.V0 = ((int)c.V1 < (int)65u) ? 1u : 0;
                goto label_us_801c2dc0;
            }
            c.At = 2147942400u;
            _m.WriteU32(c.At - 15456, c.V0);
            c.V0 = ((int)c.V1 < (int)65u) ? 1u : 0;
        // Once the old count is 65 or more, the word is cleared to 0 and the state advances. Old
        // 64 writes -1 and returns; old 65 writes 1, then 0, and moves to state 3.
        label_us_801c2dc0:
            if (c.V0 != 0u)
            {
                goto label_us_801c2e58;
            }
            c.V0 = _m.ReadU16(c.S0 + (uint)44);
            c.At = 2147942400u;
            _m.WriteU32(c.At - 15456, 0u);
            c.V0 += 1u;
        // States 1 and 2 both store their advanced state through this line.
        label_us_801c2d18:
            _m.WriteU16(c.S0 + (uint)44, (ushort)c.V0);
        label_us_801c2e58:
            c.RA = _m.ReadU32(c.SP + (uint)20);
            c.S0 = _m.ReadU32(c.SP + (uint)16);
            c.SP += 24u;
            return;
        }

        /// <summary>
        /// Drives a chain of nodes linked through their first word, found by an index stored at
        /// offset 100. State 0 creates the link and marks array cells, state 1 waits for the shared
        /// flag, and state 2 nudges the nodes 32 times. State 3 copies table values into the cells.
        /// After every state except 2, the nodes are repositioned from a table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801C2E7C(CpuContext c, IMemory m)
        {
            var _m = (PSMemory)m;
            c.SP -= 32u;
            _m.WriteU32(c.SP + (uint)16, c.S0);
            c.S0 = c.A0;
            c.V0 = 1u;
            _m.WriteU32(c.SP + (uint)28, c.RA);
            _m.WriteU32(c.SP + (uint)24, c.S2);
            _m.WriteU32(c.SP + (uint)20, c.S1);
            // S2 holds the halfword at 48 as a row selector and S1 holds the shared flag byte.
            // Both stay live until the placement pass at the end.
            c.S2 = _m.ReadU16(c.S0 + (uint)48);
            c.V1 = _m.ReadU16(c.S0 + (uint)44);
            c.S1 = 2147745792u;
            c.S1 = _m.ReadU8(c.S1 - 16915);
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < (int)2u) ? 1u : 0;
            }
            else
            {
                c.V0 = ((int)c.V1 < (int)2u) ? 1u : 0;
                if (c.V0 != 0u)
                {
                    if (c.V1 == 0u)
                    {
                        c.V0 = 2u;
                        goto label_us_801c2edc;
                    }
                    c.V0 = 2u;
                    goto label_us_801c3214;
                }
                c.V0 = 2u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 3u;
                    goto label_us_801c2f64;
                }
                c.V0 = 3u;
                if (c.V1 == c.V0)
                {
                    c.V1 = c.S2 & 65535u;
                    goto label_us_801c3028;
                }
                c.V1 = c.S2 & 65535u;
                goto label_us_801c320c;
            label_us_801c2edc:
                c.A0 = 2149056512u;
                c.A0 += 2792u;
                c.RA = 2149330676u;
                InitializeEntity_no0(c, m);
                c.V0 = 158u;
                _m.WriteU16(c.S0 + (uint)86, (ushort)0);
                _m.WriteU16(c.S0 + (uint)36, (ushort)c.V0);
                // This calls a global function pointer with 4 and 3. If the low 16 bits of the
                // result are -1, the entity is destroyed and everything else is skipped; any other
                // value becomes the node index.
                c.A0 = 4u;
                c.V0 = 2147745792u;
                c.V0 = _m.ReadU32(c.V0 - 14408);
                c.A1 = 3u;
                c.RA = 2149330712u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 <<= 16;
                c.A2 = (uint)(((int)c.V0) >> 16);
                c.V0 = 4294967295u;
                if (c.A2 != c.V0)
                {
                    c.V0 = c.A2 << 1;
                }
                else
                {
                    c.V0 = c.A2 << 1;
                    c.A0 = c.S0;
                    c.RA = 2149330740u;
                    DestroyEntity_no0(c, m);
                    goto label_us_801c3310;
                }
                // Shift-and-add forms the index times 52 as ((i*2+i)*4+i)*4, so index 2 gives 104
                // bytes into an array with a 52-byte stride. The index is saved at offset 100 for
                // later states.
                c.V0 += c.A2;
                c.V0 <<= 2;
                c.V0 += c.A2;
                c.V0 <<= 2;
                c.V1 = 2148007936u;
                c.V1 += 28652u;
                c.A1 = c.V0 + c.V1;
                c.A0 = 2149056512u;
                c.A0 += 4136u;
                c.V0 = _m.ReadU32(c.S0 + (uint)52);
                c.V1 = 8388608u;
                _m.WriteU32(c.S0 + (uint)100, c.A2);
                // 8388608 (bit 23) is set in the entity's word at 52.
                c.V0 |= c.V1;
                if (c.A1 == 0u)
                {
                    _m.WriteU32(c.S0 + (uint)52, c.V0);
                }
                else
                {
                    _m.WriteU32(c.S0 + (uint)52, c.V0);
                    c.A3 = 15u;
                    c.A2 = 62u;
                    c.V1 = 2u;
                // This loop walks the nodes until a zero link. Each node gets 15 at 26, 62 at 14,
                // 2 at 50, and the entity's halfword 36 plus one at 38. It also copies four table
                // bytes, each into two fields. A0 advances 4 bytes per node, so the table holds
                // one 4-byte record per node in chain order.
                label_us_801c2ff8:
                    Interrupts.Poll(c, m);
                    _m.WriteU16(c.A1 + (uint)26, (ushort)c.A3);
                    _m.WriteU16(c.A1 + (uint)14, (ushort)c.A2);
                    c.V0 = _m.ReadU8(c.A0);
                    c.A0 += 1u;
                    _m.WriteU8(c.A1 + (uint)36, (byte)c.V0);
                    _m.WriteU8(c.A1 + (uint)12, (byte)c.V0);
                    c.V0 = _m.ReadU8(c.A0);
                    c.A0 += 1u;
                    _m.WriteU8(c.A1 + (uint)48, (byte)c.V0);
                    _m.WriteU8(c.A1 + (uint)24, (byte)c.V0);
                    c.V0 = _m.ReadU8(c.A0);
                    c.A0 += 1u;
                    _m.WriteU8(c.A1 + (uint)25, (byte)c.V0);
                    _m.WriteU8(c.A1 + (uint)13, (byte)c.V0);
                    c.V0 = _m.ReadU8(c.A0);
                    _m.WriteU8(c.A1 + (uint)49, (byte)c.V0);
                    _m.WriteU8(c.A1 + (uint)37, (byte)c.V0);
                    c.V0 = _m.ReadU16(c.S0 + (uint)36);
                    _m.WriteU16(c.A1 + (uint)50, (ushort)c.V1);
                    c.V0 += 1u;
                    _m.WriteU16(c.A1 + (uint)38, (ushort)c.V0);
                    c.A1 = _m.ReadU32(c.A1 + (uint)0);
                    if (c.A1 == 0u)
                    {
                        goto label_us_801c3108;
                    }
                    c.A0 += 1u;
                    goto label_us_801c2ff8;
                label_us_801c3108:
                    c.A0 += 1u;
                }
                // If the flag byte is already set, the state goes straight to 3. Otherwise cells
                // are filled and the state is left as found.
                if (c.S1 != 0u)
                {
                    c.V0 = 3u;
                    goto label_us_801c30d4;
                }
                c.V0 = 3u;
                // The 4-byte record for row S2, 4080 bytes past the base, gives a start index (A3)
                // and a step (T1).
                c.V1 = c.S2 << 2;
                c.V0 = 2149056512u;
                c.V0 += 4080u;
                c.A2 = c.V1 + c.V0;
                c.T0 = 0u;
                c.A1 = 1431u;
                c.A3 = _m.ReadU16(c.A2 + (uint)0);
                c.T1 = _m.ReadU16(c.A2 + (uint)2);
            label_us_801c3174:
                Interrupts.Poll(c, m);
                // Each pass turns the sign-extended index into a byte offset (<<16, >>15) within
                // the halfword array addressed by the global word at 12420. It writes 1431 to four
                // consecutive halfwords there, then adds the step. The test after incrementing T0
                // allows three passes: start 10 with step 32 fills 10..13, 42..45 and 74..77.
                c.V1 = c.A3 << 16;
                c.V0 = 2147942400u;
                c.V0 = _m.ReadU32(c.V0 + (uint)12420);
                c.V1 = (uint)(((int)c.V1) >> 15);
                c.V0 += c.V1;
                _m.WriteU16(c.V0 + (uint)0, (ushort)c.A1);
                c.V0 = 2147942400u;
                c.V0 = _m.ReadU32(c.V0 + (uint)12420);
                c.A0 = c.A3 + c.T1;
                c.V0 += c.V1;
                _m.WriteU16(c.V0 + (uint)2, (ushort)c.A1);
                c.V0 = 2147942400u;
                c.V0 = _m.ReadU32(c.V0 + (uint)12420);
                c.A3 = c.A0;
                c.V0 += c.V1;
                _m.WriteU16(c.V0 + (uint)4, (ushort)c.A1);
                c.V0 = c.T0 + 1u;
                c.T0 = c.V0;
                c.V0 <<= 16;
                c.V0 = (uint)(((int)c.V0) >> 16);
                c.A0 = 2147942400u;
                c.A0 = _m.ReadU32(c.A0 + (uint)12420);
                c.V0 = ((int)c.V0 < (int)3u) ? 1u : 0;
                c.V1 += c.A0;
                if (c.V0 == 0u)
                {
                    goto label_us_801c32bc;
                }
                _m.WriteU16(c.V1 + (uint)6, (ushort)c.A1);
                goto label_us_801c3174;
            label_us_801c32bc:
                _m.WriteU16(c.V1 + (uint)6, (ushort)c.A1);
                goto label_us_801c320c;
            }
            // State 1 waits for the shared flag. Once the flag is set, it loads 32 into the
            // counter and moves to state 2, so state 2 runs 32 times.
            if (c.S1 == 0u)
            {
                c.V1 = 32u;
                goto label_us_801c320c;
            }
            c.V1 = 32u;
            c.V0 = _m.ReadU16(c.S0 + (uint)44);
            _m.WriteU16(c.S0 + (uint)124, (ushort)c.V1);
            goto label_us_801c3204;
        label_us_801c2f64:
            c.V0 = _m.ReadU32(c.S0 + (uint)100);
            c.V1 = c.V0 << 1;
            c.V1 += c.V0;
            c.V1 <<= 2;
            c.V1 += c.V0;
            c.V1 <<= 2;
            c.V0 = 2148007936u;
            c.V0 += 28652u;
            c.A1 = c.V1 + c.V0;
            if (c.A1 != 0u)
            {
                // A2 is always 1, so a nonzero S2 takes the increment path and a zero S2 the
                // decrement path. Either way the halfwords at 32 and 44 move by one, while 8 and
                // 20 receive their earlier values. With 100 and 40 and S2 = 1, the fields become
                // 101 and 41, and 100 and 40 go to 8 and 20.
                c.A3 = c.S2 & 65535u;
                c.A2 = 1u;
            label_us_801c2fa8:
                Interrupts.Poll(c, m);
                if (c.A3 != 0u)
                {
                    if (c.A2 == 0u)
                    {
                        goto label_us_801c2ff0;
                    }
                    c.V1 = _m.ReadU16(c.A1 + (uint)32);
                    c.A0 = _m.ReadU16(c.A1 + (uint)44);
                    c.V0 = c.V1 + 1u;
                    _m.WriteU16(c.A1 + (uint)32, (ushort)c.V0);
                    c.V0 = c.A0 + 1u;
                    goto label_us_801c2fd0;
                }
                if (c.A2 == 0u)
                {
                    c.V1 = _m.ReadU16(c.A1 + (uint)32);
                    c.A0 = _m.ReadU16(c.A1 + (uint)44);
                    c.V0 = c.V1 + 1u;
                    _m.WriteU16(c.A1 + (uint)32, (ushort)c.V0);
                    c.V0 = c.A0 + 1u;
                    goto label_us_801c2fd0;
                }
            label_us_801c2ff0:
                c.V1 = _m.ReadU16(c.A1 + (uint)32);
                c.A0 = _m.ReadU16(c.A1 + (uint)44);
                c.V0 = c.V1 - 1u;
                _m.WriteU16(c.A1 + (uint)32, (ushort)c.V0);
                c.V0 = c.A0 - 1u;
            label_us_801c2fd0:
                _m.WriteU16(c.A1 + (uint)8, (ushort)c.V1);
                _m.WriteU16(c.A1 + (uint)44, (ushort)c.V0);
                c.V0 = _m.ReadU32(c.A1 + (uint)0);
                if (c.V0 == 0u)
                {
                    goto label_us_801c3008;
                }
                _m.WriteU16(c.A1 + (uint)20, (ushort)c.A0);
                c.A1 = c.V0;
                goto label_us_801c2fa8;
            label_us_801c3008:
                _m.WriteU16(c.A1 + (uint)20, (ushort)c.A0);
                c.A1 = c.V0;
            }
            // The counter drops by one per call, and the state advances only when its low 16 bits
            // reach zero. Starting from 32, that takes 32 calls.
            c.V0 = _m.ReadU16(c.S0 + (uint)124);
            c.V0 -= 1u;
            _m.WriteU16(c.S0 + (uint)124, (ushort)c.V0);
            c.V0 <<= 16;
            if (c.V0 != 0u)
            {
                goto label_us_801c320c;
            }
            goto label_us_801c304c;
        label_us_801c3028:
            c.A0 = c.V1 << 2;
            c.V0 = 2149056512u;
            c.V0 += 4080u;
            c.A2 = c.A0 + c.V0;
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 3;
            c.V1 = 2149056512u;
            c.V1 += 4088u;
            c.A3 = _m.ReadU16(c.A2 + (uint)0);
            c.T1 = _m.ReadU16(c.A2 + (uint)2);
            c.A2 = c.V0 + c.V1;
            c.T0 = 0u;
        label_us_801c3094:
            Interrupts.Poll(c, m);
            c.A1 = _m.ReadU16(c.A2 + (uint)0);
            c.A2 += 2u;
            c.V1 = c.A3 << 16;
            c.V0 = c.A3 + c.T1;
            c.A3 = c.V0;
            c.A0 = c.T0 + 1u;
            c.T0 = c.A0;
            c.V1 = (uint)(((int)c.V1) >> 15);
            c.A0 <<= 16;
            c.A0 = (uint)(((int)c.A0) >> 16);
            c.V0 = 2147942400u;
            c.V0 = _m.ReadU32(c.V0 + (uint)12420);
            c.A0 = ((int)c.A0 < (int)3u) ? 1u : 0;
            c.V0 = c.V1 + c.V0;
            _m.WriteU16(c.V0 + (uint)0, (ushort)c.A1);
            c.V0 = 2147942400u;
            c.V0 = _m.ReadU32(c.V0 + (uint)12420);
            c.A1 = _m.ReadU16(c.A2 + (uint)0);
            c.A2 += 2u;
            c.V0 = c.V1 + c.V0;
            _m.WriteU16(c.V0 + (uint)2, (ushort)c.A1);
            c.V0 = 2147942400u;
            c.V0 = _m.ReadU32(c.V0 + (uint)12420);
            c.A1 = _m.ReadU16(c.A2 + (uint)0);
            c.A2 += 2u;
            c.V0 = c.V1 + c.V0;
            _m.WriteU16(c.V0 + (uint)4, (ushort)c.A1);
            c.V0 = 2147942400u;
            c.V0 = _m.ReadU32(c.V0 + (uint)12420);
            c.A1 = _m.ReadU16(c.A2 + (uint)0);
            c.A2 += 2u;
            c.V1 += c.V0;
            if (c.A0 == 0u)
            {
                goto label_us_801c31fc;
            }
            _m.WriteU16(c.V1 + (uint)6, (ushort)c.A1);
            goto label_us_801c3094;
        label_us_801c31fc:
            _m.WriteU16(c.V1 + (uint)6, (ushort)c.A1);
        // This is the shared tail that rereads the state, adds one and stores it. State 1 enters
        // at the add with the state already loaded, and the flag-set branch of state 0 enters at
        // the store with 3.
        label_us_801c304c:
            c.V0 = _m.ReadU16(c.S0 + (uint)44);
        label_us_801c3204:
            c.V0 += 1u;
        label_us_801c30d4:
            _m.WriteU16(c.S0 + (uint)44, (ushort)c.V0);
        label_us_801c320c:
            c.V1 = _m.ReadU16(c.S0 + (uint)44);
            c.V0 = 2u;
        label_us_801c3214:
            if (c.V1 == c.V0)
            {
                c.V0 = c.S2 << 1;
            }
            else
            {
                c.V0 = c.S2 << 1;
                // The row is S2*2 + S1 in a table at 4148 past the base with 24 bytes per row: S2
                // = 1 with flag 1 gives row 3, at byte 72.
                c.V0 += c.S1;
                c.V1 = c.V0 << 1;
                c.V1 += c.V0;
                c.V1 <<= 3;
                c.V0 = 2149056512u;
                c.V0 += 4148u;
                c.A2 = c.V1 + c.V0;
                // T1 and A0 are the entity's halfwords at 2 and 6. Each node gets table values
                // plus T1 in the pairs 32/8 and 44/20, and table values plus A0 in 22/10 and
                // 46/34. The table advances 8 bytes per node.
                c.V1 = _m.ReadU32(c.S0 + (uint)100);
                c.T1 = _m.ReadU16(c.S0 + (uint)2);
                c.A0 = _m.ReadU16(c.S0 + (uint)6);
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                c.V0 <<= 2;
                c.V0 += c.V1;
                c.V0 <<= 2;
                c.V1 = 2148007936u;
                c.V1 += 28652u;
                c.A1 = c.V0 + c.V1;
                if (c.A1 != 0u)
                {
                label_us_801c3294:
                    Interrupts.Poll(c, m);
                    c.V0 = _m.ReadU16(c.A2 + (uint)0);
                    c.A2 += 2u;
                    c.V0 = c.T1 + c.V0;
                    _m.WriteU16(c.A1 + (uint)32, (ushort)c.V0);
                    _m.WriteU16(c.A1 + (uint)8, (ushort)c.V0);
                    c.V0 = _m.ReadU16(c.A2 + (uint)0);
                    c.A2 += 2u;
                    c.V0 = c.T1 + c.V0;
                    _m.WriteU16(c.A1 + (uint)44, (ushort)c.V0);
                    _m.WriteU16(c.A1 + (uint)20, (ushort)c.V0);
                    c.V0 = _m.ReadU16(c.A2 + (uint)0);
                    c.A2 += 2u;
                    c.V0 = c.A0 + c.V0;
                    _m.WriteU16(c.A1 + (uint)22, (ushort)c.V0);
                    _m.WriteU16(c.A1 + (uint)10, (ushort)c.V0);
                    c.V0 = _m.ReadU16(c.A2 + (uint)0);
                    c.V0 = c.A0 + c.V0;
                    _m.WriteU16(c.A1 + (uint)46, (ushort)c.V0);
                    _m.WriteU16(c.A1 + (uint)34, (ushort)c.V0);
                    c.A1 = _m.ReadU32(c.A1 + (uint)0);
                    if (c.A1 == 0u)
                    {
                        goto label_us_801c3308;
                    }
                    c.A2 += 2u;
                    goto label_us_801c3294;
                label_us_801c3308:
                    c.A2 += 2u;
                }
            }
        // The destroy path in state 0 jumps straight here, skipping placement.
        label_us_801c3310:
            c.RA = _m.ReadU32(c.SP + (uint)28);
            c.S2 = _m.ReadU32(c.SP + (uint)24);
            c.S1 = _m.ReadU32(c.SP + (uint)20);
            c.S0 = _m.ReadU32(c.SP + (uint)16);
            c.SP += 32u;
            return;
        }

        /// <summary>
        /// Sets the shared flag byte to 1, then destroys the entity in A0, which is passed through
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801C3308(CpuContext c, IMemory m)
        {
            var _m = (PSMemory)m;
            c.SP -= 24u;
            c.V0 = 1u;
            _m.WriteU32(c.SP + (uint)16, c.RA);
            c.At = 2147745792u;
            _m.WriteU8(c.At - 16915, (byte)c.V0);
            c.RA = 2149331748u;
            DestroyEntity_no0(c, m);
            c.RA = _m.ReadU32(c.SP + (uint)16);
            c.SP += 24u;
            return;
        }

        /// <summary>
        /// Makes up to six child entities from one source entity. A failed allocation skips that
        /// child, but the loop still makes six attempts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateExplosionPuff_no0(CpuContext c, IMemory m)
        {
            var _m = (PSMemory)m;
            c.SP -= 48u;
            _m.WriteU32(c.SP + (uint)40, c.RA);
            _m.WriteU32(c.SP + (uint)36, c.S5);
            _m.WriteU32(c.SP + (uint)32, c.S4);
            _m.WriteU32(c.SP + (uint)28, c.S3);
            _m.WriteU32(c.SP + (uint)24, c.S2);
            _m.WriteU32(c.SP + (uint)20, c.S1);
            _m.WriteU32(c.SP + (uint)16, c.S0);
            c.RA = 2149331800u;
            Random_no0(c, m);
            // S4 keeps the low two bits of the first random value (0..3). S3 takes the low four
            // bits of the second times 256 minus 2048, which ranges from -2048 to 1792 in steps of
            // 256: 5 gives -768.
            c.S4 = c.V0 & 3u;
            c.RA = 2149331808u;
            Random_no0(c, m);
            c.V0 &= 15u;
            c.V0 <<= 8;
            c.S3 = c.V0 - 2048u;
            c.S1 = 0u;
            // S2 and S2 + 6016 are passed as A0 and A1 to AllocEntity_no0 on every attempt.
            c.S2 = 2148007936u;
            c.S2 -= 10152u;
            c.S5 = 2u;
            c.A0 = c.S2;
        label_us_801c337c:
            Interrupts.Poll(c, m);
            c.A1 = c.S2 + (uint)6016;
            c.RA = 2149331848u;
            AllocEntity_no0(c, m);
            c.S0 = c.V0;
            // A zero result means no entity was obtained, so only a nonzero result is set up.
            if (c.S0 == 0u)
            {
                c.A0 = 73u;
            }
            else
            {
                // The copy receives 73, the entity pointer held in a global word, and the new
                // entity.
                c.A0 = 73u;
                c.A1 = 2147942400u;
                c.A1 = _m.ReadU32(c.A1 - 15432);
                c.A2 = c.S0;
                c.RA = 2149331876u;
                CreateEntityFromEntity_no0(c, m);
                // Each child gets 2 at 48, six minus the loop index at byte 137 (6 down to 1), the
                // shared S3 at 132 and the shared S4 at byte 136.
                c.V0 = 6u;
                c.V0 -= c.S1;
                _m.WriteU16(c.S0 + (uint)48, (ushort)c.S5);
                _m.WriteU8(c.S0 + (uint)137, (byte)c.V0);
                _m.WriteU16(c.S0 + (uint)132, (ushort)c.S3);
                _m.WriteU8(c.S0 + (uint)136, (byte)c.S4);
            }
            c.S1 += 1u;
            // The loop index runs 0..5, giving six attempts.
            c.V0 = ((int)c.S1 < (int)6u) ? 1u : 0;
            if (c.V0 == 0u)
            {
                goto label_us_801c33e0;
            }
            c.A0 = c.S2;
            goto label_us_801c337c;
        label_us_801c33e0:
            c.A0 = c.S2;
            // The loop exit restores RA and the six saved registers and releases the 48-byte
            // frame.
            c.RA = _m.ReadU32(c.SP + (uint)40);
            c.S5 = _m.ReadU32(c.SP + (uint)36);
            c.S4 = _m.ReadU32(c.SP + (uint)32);
            c.S3 = _m.ReadU32(c.SP + (uint)28);
            c.S2 = _m.ReadU32(c.SP + (uint)24);
            c.S1 = _m.ReadU32(c.SP + (uint)20);
            c.S0 = _m.ReadU32(c.SP + (uint)16);
            c.SP += 48u;
            return;
        }
    }
}
