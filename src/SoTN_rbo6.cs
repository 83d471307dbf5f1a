/*
 * Runs per-frame update routines for stage entities and spawns a group of child entities. The
 * entity routines take an entity record in A0, keep their state at fixed offsets of that record,
 * and use the step halfword at +44 to choose a path. When the step is zero they call
 * RBO6_InitializeEntity with a fixed table and fill fields from per-type tables indexed by the
 * halfword at +48. When it is nonzero they run the ongoing behaviour. RBO6_EntityLockCamera calls
 * RBO6_PlayerIsWithinHitbox to test a global position pair against the entity's box, then eases
 * four words of a shared global block toward stored targets. Routines that make calls save
 * callee-saved registers and RA in a stack frame and restore them before returning.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_rbo6 {
        /// <summary>
        /// Picks a 20-byte record from a fixed table by the halfword at +48. On the first call it
        /// initialises the entity from that record. On every call it animates the entity with the
        /// pointer stored at record+16.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RBO6_EntityBackgroundBlock(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // Saves S0, S1 and RA because both calls below may overwrite them. The entity pointer
            // stays in S0 for the whole routine.
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 20u, c.S1);
            c.V1 = a.ReadU16(c.S0 + 48u);
            c.A0 = a.ReadU16(c.S0 + 44u);
            // Computes index*20 as ((index*4)+index)*4. For index 3 the record starts 60 bytes
            // past the table base.
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 1420u;
            // A nonzero step skips initialisation, but S1 must still point at the record because
            // the animation call reads record+16.
            if (c.A0 != 0) {
                c.S1 = c.V0 + c.V1;
				goto L_8019D7B8;
            }
            c.S1 = c.V0 + c.V1;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1308u;
            c.RA = 2149175596u;
            RBO6_InitializeEntity(c, m);
            // Copies the record's fields into the entity: halfwords from offsets 0, 2, 4 and 6,
            // then the bytes at 8 and 10.
            c.V0 = a.ReadU16(c.S1);
            a.WriteU16(c.S0 + 84u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 2u);
            a.WriteU16(c.S0 + 36u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 4u);
            a.WriteU16(c.S0 + 90u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 6u);
            a.WriteU16(c.S0 + 22u, (ushort)c.V0);
            c.V0 = a.ReadU8(c.S1 + 8u);
            a.WriteU8(c.S0 + 25u, (byte)c.V0);
            c.V0 = a.ReadU8(c.S1 + 10u);
            a.WriteU8(c.S0 + 24u, (byte)c.V0);
            // The word at record+12 is copied only when nonzero, so a zero leaves whatever
            // RBO6_InitializeEntity put at +52.
            c.V0 = a.ReadU32(c.S1 + 12u);
            if (c.V0 != 0) {
                a.WriteU32(c.S0 + 52u, c.V0);
            }
            // Only index 1 gets 512 written to both +26 and +28. Every other index leaves those
            // fields as initialised.
            c.V1 = a.ReadU16(c.S0 + 48u);
            c.V0 = 1u;
            if (c.V1 != c.V0) {
                c.V0 = 512u;
				goto L_8019D7B8;
            }
            c.V0 = 512u;
            a.WriteU16(c.S0 + 28u, (ushort)c.V0);
            a.WriteU16(c.S0 + 26u, (ushort)c.V0);
            L_8019D7B8:
            c.A0 = a.ReadU32(c.S1 + 16u);
            c.A1 = c.S0;
            c.RA = 2149175724u;
            RBO6_AnimateEntity(c, m);
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
            return;
        }

        /// <summary>
        /// A leaf routine that returns 1 in V0 when the distance from the global halfword at the
        /// first fixed address to entity+2 is at most the byte at +70, and the distance from the
        /// second global halfword to entity+6 is at most the byte at +71. Otherwise it returns 0.
        /// It uses no stack frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RBO6_PlayerIsWithinHitbox(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU16(c.V0 + 13274u);
            c.V1 = a.ReadU16(c.A0 + 2u);
            c.V0 = c.V0 - c.V1;
            // Sign-extending the 16-bit difference makes positions wrap correctly. A global of 10
            // and an entity value of 65530 give a difference of 16, not a large number.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 < 0) {
                c.V0 = 0u - c.V0;
            }
            c.V0 = c.V0 << 16;
            c.V1 = a.ReadU8(c.A0 + 70u);
            c.V0 = (uint)((int)c.V0 >> 16);
            // A distance equal to the width still counts as inside. With a width of 16, a distance
            // of 16 passes and a distance of 17 returns 0.
            c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V1 != 0) {
                c.V0 = 0u;
				return;
            }
            c.V0 = 0u;
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1 + 13278u);
            c.V0 = a.ReadU16(c.A0 + 6u);
            c.V1 = c.V1 - c.V0;
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            if ((int)c.V1 < 0) {
                c.V1 = 0u - c.V1;
            }
            c.V1 = c.V1 << 16;
            c.V0 = a.ReadU8(c.A0 + 71u);
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            // Flipping the less-than result turns "height < distance" into "distance <= height",
            // which is the final 0 or 1 result.
            c.V0 = c.V0 ^ 1u;
            return;
        }

        /// <summary>
        /// On the first call it sets up the box size and a direction flag. On every call, entering
        /// the box with a new side value starts a 16-frame transition that moves four words of the
        /// global block at S2 toward targets from a per-parameter table.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RBO6_EntityLockCamera(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 24u, c.S2);
            // S2 holds the base of the shared global block whose words at +60, +64, +68 and +72
            // are eased. The halfwords at +10 and +14 are read as current values.
            c.S2 = 2147942400u;
            c.S2 = c.S2 + 12420u;
            a.WriteU32(c.SP + 28u, c.RA);
            a.WriteU32(c.SP + 20u, c.S1);
            c.V0 = a.ReadU16(c.S0 + 44u);
            c.S1 = a.ReadU16(c.S0 + 48u);
            if (c.V0 != 0) {
				goto L_8019DB94;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1296u;
            c.RA = 2149175944u;
            RBO6_InitializeEntity(c, m);
            c.V0 = 1u;
            // The parameter is masked to 16 bits and used as a byte index into the flag table and
            // the size table.
            c.V1 = c.S1 & 65535u;
            a.WriteU16(c.S0 + 60u, (ushort)c.V0);
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V0 = a.ReadU8(c.At + 1512u);
            // The flag is stored at +124 on both paths. It decides whether +70 or +71 gets the
            // fixed 20, and the other gets the size-table byte.
            if (c.V0 != 0) {
				goto L_8019DB0C;
            }
            a.WriteU16(c.S0 + 124u, (ushort)c.V0);
            goto L_8019DB20;
L_8019DB0C:
            a.WriteU16(c.S0 + 124u, (ushort)c.V0);
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V1 = a.ReadU8(c.At + 1508u);
            c.V0 = 20u;
            a.WriteU8(c.S0 + 71u, (byte)c.V0);
            a.WriteU8(c.S0 + 70u, (byte)c.V1);
            goto L_8019DB34;
L_8019DB20:
            c.V0 = 20u;
            a.WriteU8(c.S0 + 70u, (byte)c.V0);
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.V0 = a.ReadU8(c.At + 1508u);
            a.WriteU8(c.S0 + 71u, (byte)c.V0);
L_8019DB34:
            c.V0 = 2u;
            a.WriteU16(c.S0 + 136u, (ushort)c.V0);
L_8019DB94:
            c.A0 = c.S0;
            c.RA = 2149176052u;
            RBO6_PlayerIsWithinHitbox(c, m);
            if (c.V0 != 0) {
				goto L_8019DEAC;
            }
            // Leaving the box resets the side field to 2, so the next entry starts a new
            // transition. Any easing already in progress continues.
            c.V0 = 2u;
            a.WriteU16(c.S0 + 136u, (ushort)c.V0);
            goto L_8019E1C0;
L_8019DEAC:
            c.V0 = 2u;
            c.RA = 2149176068u;
            // The fixed routine's V0 result supplies the bit tested below: bit 1 when +124 is set,
            // bit 0 otherwise.
            Dispatcher.Call(c, m, 2149223492u);
            c.V1 = a.ReadU16(c.S0 + 124u);
            // Either way A0 ends up as 0 or 4, the halfword offset of one of the two 4-halfword
            // records stored for each parameter.
            if (c.V1 != 0) {
                c.V0 = c.V0 & 2u;
                c.A0 = c.V0 << 1;
            } else {
                c.V0 = c.V0 & 1u;
                c.A0 = c.V0 << 2;
            }
            c.V1 = a.ReadU16(c.S0 + 136u);
            c.V0 = c.A0 & 65535u;
            // The same side as last time means no new transition, and control only continues
            // easing.
            if (c.V0 == c.V1) {
                c.V0 = c.S1 << 3;
				goto L_8019E1C0;
            }
            c.V0 = c.S1 << 3;
            // The record index is side plus parameter*8 halfwords. Parameter 1 with side 4 gives
            // 12, so the record sits 24 bytes past the table base.
            c.S1 = c.A0 + c.V0;
            c.V0 = c.S1 & 65535u;
            c.V0 = c.V0 << 1;
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 1516u;
            c.V1 = c.V0 + c.V1;
            c.V0 = 16u;
            // Records the side, clears the channel bits at +126, and starts a 16-call countdown at
            // +138.
            a.WriteU16(c.S0 + 136u, (ushort)c.A0);
            a.WriteU16(c.S0 + 126u, (ushort)0);
            a.WriteU16(c.S0 + 138u, (ushort)c.V0);
            // Channel 0 compares the global halfword at +10 with the record's first target. A
            // match, or a clear +124, writes the target straight to +60.
            c.S1 = a.ReadU16(c.S2 + 10u);
            c.V0 = a.ReadU16(c.V1);
            c.A0 = c.S1 & 65535u;
            if (c.A0 == c.V0) {
				goto L_8019DFE8;
            }
            c.V0 = a.ReadU16(c.S0 + 124u);
            if (c.V0 != 0) {
				goto L_8019DFDC;
            }
            c.V0 = 1u;
            goto L_8019DFE4;
// With +124 set, channel 0 sets bit 0 and writes the current value to +60 so it is eased instead
// of jumping. The target is kept at +128 in every case.
L_8019DFDC:
            c.V0 = 1u;
            a.WriteU16(c.S0 + 126u, (ushort)c.V0);
            a.WriteU32(c.S2 + 60u, c.A0);
            goto L_8019DFF0;
L_8019DFE4:
            c.V0 = a.ReadU16(c.V1);
L_8019DFE8:
            a.WriteU32(c.S2 + 60u, c.V0);
L_8019DFF0:
            c.V0 = a.ReadU16(c.V1);
            a.WriteU16(c.S0 + 128u, (ushort)c.V0);
            // Channel 1 compares the halfword at +14 minus 4 with the second target. The polarity
            // is reversed here: the bit (2) is set when +124 is clear, and a set +124 writes the
            // target straight away.
            c.V0 = a.ReadU16(c.S2 + 14u);
            c.V1 = c.V1 + 2u;
            c.A0 = c.V0 - 4u;
            c.V0 = a.ReadU16(c.V1);
            c.A1 = c.A0 & 65535u;
            if (c.A1 == c.V0) {
				goto L_8019E07C;
            }
            c.V0 = a.ReadU16(c.S0 + 124u);
            if (c.V0 != 0) {
				goto L_8019E074;
            }
            c.V0 = a.ReadU16(c.S0 + 126u);
            c.V0 = c.V0 | 2u;
            a.WriteU16(c.S0 + 126u, (ushort)c.V0);
            a.WriteU32(c.S2 + 64u, c.A1);
            goto L_8019E088;
L_8019E074:
            c.V0 = a.ReadU16(c.V1);
L_8019E07C:
            a.WriteU32(c.S2 + 64u, c.V0);
L_8019E088:
            c.V0 = a.ReadU16(c.V1);
            c.V1 = c.V1 + 2u;
            // Channel 2 compares the halfword at +10 plus 256 with the third target and, like
            // channel 0, eases only when +124 is set (bit 4).
            c.S1 = c.S1 + 256u;
            a.WriteU16(c.S0 + 130u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.V1);
            c.A1 = c.S1 & 65535u;
            if (c.A1 == c.V0) {
				goto L_8019E11C;
            }
            c.V0 = a.ReadU16(c.S0 + 124u);
            if (c.V0 == 0) {
				goto L_8019E114;
            }
            c.V0 = a.ReadU16(c.S0 + 126u);
            c.V0 = c.V0 | 4u;
            a.WriteU16(c.S0 + 126u, (ushort)c.V0);
            a.WriteU32(c.S2 + 68u, c.A1);
            goto L_8019E128;
L_8019E114:
            c.V0 = a.ReadU16(c.V1);
L_8019E11C:
            a.WriteU32(c.S2 + 68u, c.V0);
L_8019E128:
            c.V0 = a.ReadU16(c.V1);
            c.V1 = c.V1 + 2u;
            // Channel 3 compares the +14 value minus 4 plus 256 with the fourth target and, like
            // channel 1, eases only when +124 is clear (bit 8).
            c.A0 = c.A0 + 256u;
            a.WriteU16(c.S0 + 132u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.V1);
            c.A0 = c.A0 & 65535u;
            if (c.A0 == c.V0) {
				goto L_8019E1AC;
            }
            c.V0 = a.ReadU16(c.S0 + 124u);
            if (c.V0 != 0) {
				goto L_8019E1A4;
            }
            c.V0 = a.ReadU16(c.S0 + 126u);
            c.V0 = c.V0 | 8u;
            a.WriteU16(c.S0 + 126u, (ushort)c.V0);
            a.WriteU32(c.S2 + 72u, c.A0);
            goto L_8019E1B8;
L_8019E1A4:
            c.V0 = a.ReadU16(c.V1);
L_8019E1AC:
            a.WriteU32(c.S2 + 72u, c.V0);
L_8019E1B8:
            c.V0 = a.ReadU16(c.V1);
            a.WriteU16(c.S0 + 134u, (ushort)c.V0);
L_8019E1C0:
            c.V0 = a.ReadU16(c.S0 + 126u);
            if (c.V0 == 0) {
				goto L_8019E2B0;
            }
            c.V0 = a.ReadU16(c.S0 + 138u);
            // The countdown starts at 16 and is first decremented on the same call that set it.
            // That leaves 15 stepping calls, moving each word by at most 30, before the final
            // snap.
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S0 + 138u, (ushort)c.V0);
            c.V0 = c.V0 & 65535u;
            if (c.V0 != 0) {
				goto L_8019E220;
            }
            // When the countdown runs out, all four words are forced to their sign-extended
            // targets and every channel bit is cleared.
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 128u);
            a.WriteU32(c.S2 + 60u, c.V0);
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 130u);
            a.WriteU32(c.S2 + 64u, c.V0);
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 132u);
            a.WriteU32(c.S2 + 68u, c.V0);
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 134u);
            a.WriteU32(c.S2 + 72u, c.V0);
            a.WriteU16(c.S0 + 126u, (ushort)0);
            goto L_8019E2B0;
L_8019E220:
            c.A1 = (uint)(short)a.ReadU16(c.S0 + 128u);
            c.A0 = a.ReadU32(c.S2 + 60u);
            c.V0 = c.A1 - c.A0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 15;
            c.V0 = (uint)((int)c.V0 >> 16);
            // A halved difference of zero snaps the word to the target and clears that channel's
            // bit. Otherwise the word moves by 2 toward the target. For example, with a target of
            // 100, the values go 95, 97, 99, then snap to 100.
            if (c.V0 == 0) {
				goto L_8019E278;
            }
            if ((int)c.V0 <= 0) {
				goto L_8019E270;
            }
            c.V0 = c.A0 + 2u;
            a.WriteU32(c.S2 + 60u, c.V0);
            goto L_8019E284;
L_8019E270:
            c.V0 = c.A0 - 2u;
            a.WriteU32(c.S2 + 60u, c.V0);
            goto L_8019E284;
L_8019E278:
            a.WriteU32(c.S2 + 60u, c.A1);
            c.V0 = a.ReadU16(c.S0 + 126u);
            c.V0 = c.V0 & 65534u;
            a.WriteU16(c.S0 + 126u, (ushort)c.V0);
L_8019E284:
            c.A1 = (uint)(short)a.ReadU16(c.S0 + 130u);
            c.A0 = a.ReadU32(c.S2 + 64u);
            c.V0 = c.A1 - c.A0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 15;
            c.V0 = (uint)((int)c.V0 >> 16);
            if (c.V0 == 0) {
				goto L_8019E324;
            }
            if ((int)c.V0 <= 0) {
				goto L_8019E31C;
            }
            c.V0 = c.A0 + 2u;
            a.WriteU32(c.S2 + 64u, c.V0);
            goto L_8019E330;
L_8019E31C:
            c.V0 = c.A0 - 2u;
            a.WriteU32(c.S2 + 64u, c.V0);
            goto L_8019E330;
L_8019E324:
            a.WriteU32(c.S2 + 64u, c.A1);
            c.V0 = a.ReadU16(c.S0 + 126u);
            c.V0 = c.V0 & 65533u;
            a.WriteU16(c.S0 + 126u, (ushort)c.V0);
L_8019E330:
            c.A1 = (uint)(short)a.ReadU16(c.S0 + 132u);
            c.A0 = a.ReadU32(c.S2 + 68u);
            c.V0 = c.A1 - c.A0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 15;
            c.V0 = (uint)((int)c.V0 >> 16);
            if (c.V0 == 0) {
				goto L_8019E3D0;
            }
            if ((int)c.V0 <= 0) {
				goto L_8019E3C8;
            }
            c.V0 = c.A0 + 2u;
            a.WriteU32(c.S2 + 68u, c.V0);
            goto L_8019E3DC;
L_8019E3C8:
            c.V0 = c.A0 - 2u;
            a.WriteU32(c.S2 + 68u, c.V0);
            goto L_8019E3DC;
L_8019E3D0:
            a.WriteU32(c.S2 + 68u, c.A1);
            c.V0 = a.ReadU16(c.S0 + 126u);
            c.V0 = c.V0 & 65531u;
            a.WriteU16(c.S0 + 126u, (ushort)c.V0);
L_8019E3DC:
            c.A1 = (uint)(short)a.ReadU16(c.S0 + 134u);
            c.A0 = a.ReadU32(c.S2 + 72u);
            c.V0 = c.A1 - c.A0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 15;
            c.V0 = (uint)((int)c.V0 >> 16);
            if (c.V0 == 0) {
				goto L_8019E47C;
            }
            if ((int)c.V0 <= 0) {
				goto L_8019E474;
            }
            c.V0 = c.A0 + 2u;
            a.WriteU32(c.S2 + 72u, c.V0);
            goto L_8019E488;
L_8019E474:
            c.V0 = c.A0 - 2u;
            a.WriteU32(c.S2 + 72u, c.V0);
            goto L_8019E488;
L_8019E47C:
            a.WriteU32(c.S2 + 72u, c.A1);
            c.V0 = a.ReadU16(c.S0 + 126u);
            c.V0 = c.V0 & 65527u;
            a.WriteU16(c.S0 + 126u, (ushort)c.V0);
L_8019E488:
            c.RA = a.ReadU32(c.SP + 28u);
            c.S2 = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
            return;
L_8019E2B0:
            c.RA = a.ReadU32(c.SP + 28u);
            c.S2 = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
            return;
        }

        /// <summary>
        /// Uses the top four bits of the parameter at +48 as a type index into several small
        /// tables. On later calls it animates the entity and, when the halfword at +68 is nonzero,
        /// spawns a child and calls a fixed routine on this entity.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RBO6_EntityBreakable(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 28u, c.RA);
            a.WriteU32(c.SP + 24u, c.S2);
            a.WriteU32(c.SP + 16u, c.S0);
            c.V0 = a.ReadU16(c.S1 + 48u);
            c.V1 = a.ReadU16(c.S1 + 44u);
            if (c.V1 != 0) {
				goto L_8019E61C;
            }
            // Shifting the parameter right by 12 keeps only its top four bits, so the type index
            // is 0 to 15. A parameter of 12293 gives type 3.
            c.S0 = c.V0 >> 12;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1224u;
            c.RA = 2149177172u;
            RBO6_InitializeEntity(c, m);
            c.V0 = 2148073472u;
            // The vertical field at +36 is set 20 below a global halfword rather than taken from
            // the entity's own data.
            c.V0 = a.ReadU16(c.V0 + 29704u);
            c.V0 = c.V0 - 20u;
            a.WriteU16(c.S1 + 36u, (ushort)c.V0);
            c.V0 = c.S0 & 65535u;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V1 = a.ReadU8(c.At + 1612u);
            a.WriteU8(c.S1 + 24u, (byte)c.V1);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V1 = a.ReadU8(c.At + 1580u);
            c.V0 = c.V0 << 1;
            a.WriteU8(c.S1 + 71u, (byte)c.V1);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            // This table holds halfwords, so the index is doubled, while the byte tables at +1612
            // and +1580 use it directly.
            c.V0 = a.ReadU16(c.At + 1596u);
            a.WriteU16(c.S1 + 84u, (ushort)c.V0);
            goto L_8019E71C;
L_8019E61C:
            c.S0 = c.V0 >> 12;
            c.S2 = c.S0 & 65535u;
            c.V0 = c.S2 << 2;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            // The animation pointer comes from a table of words, indexed by type*4.
            c.A0 = a.ReadU32(c.At + 1548u);
            c.A1 = c.S1;
            c.RA = 2149177048u;
            RBO6_AnimateEntity(c, m);
            c.V0 = a.ReadU16(c.S1 + 68u);
            if (c.V0 == 0) {
				goto L_8019E71C;
            }
            c.V0 = 2147745792u;
            // Calls through a function pointer read from a fixed global word, passing 1588 in A0.
            c.V0 = a.ReadU32(c.V0 - 14372u);
            c.A0 = 1588u;
            c.RA = 2149177084u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149177100u;
            // RBO6_AllocEntity receives A0 and A1 set 6016 bytes apart, and a zero result means no
            // entity was obtained.
            RBO6_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 != 0) {
				goto L_8019E6C8;
            }
            c.A0 = 2u;
            goto L_8019E6E0;
L_8019E6C8:
            c.A0 = 2u;
            c.A1 = c.S0;
            c.RA = 2149177120u;
            // Only a successfully allocated child is passed to the fixed routine with A0 = 2. It
            // also gets a per-type byte from the table at +1588 as its parameter at +48.
            Dispatcher.Call(c, m, 2149219124u);
            c.At = 2149056512u;
            c.At = c.At + c.S2;
            c.V0 = a.ReadU8(c.At + 1588u);
            a.WriteU16(c.S0 + 48u, (ushort)c.V0);
L_8019E6E0:
            c.A0 = c.S1;
            c.RA = 2149177148u;
            // The final call on this entity runs whether or not the allocation succeeded.
            Dispatcher.Call(c, m, 2149227724u);
L_8019E71C:
            c.RA = a.ReadU32(c.SP + 28u);
            c.S2 = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
            return;
        }

        /// <summary>
        /// Draws two values from the same fixed routine, then tries six times to allocate an entity
        /// and create it from the entity pointed to by a global word. Each child gets the same two
        /// values plus a countdown byte.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_8019D7C4(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 40u;
            a.WriteU32(c.SP + 36u, c.RA);
            a.WriteU32(c.SP + 32u, c.S4);
            a.WriteU32(c.SP + 28u, c.S3);
            a.WriteU32(c.SP + 24u, c.S2);
            a.WriteU32(c.SP + 20u, c.S1);
            a.WriteU32(c.SP + 16u, c.S0);
            c.RA = 2149177316u;
            Dispatcher.Call(c, m, 2149209276u);
            // The first value is masked to 0 to 3. The second becomes (n & 15)*256 - 2048, a range
            // from -2048 to 1792 in steps of 256. For example, 15 gives 1792.
            c.S4 = c.V0 & 3u;
            c.RA = 2149177324u;
            Dispatcher.Call(c, m, 2149209276u);
            c.V0 = c.V0 & 15u;
            c.V0 = c.V0 << 8  ;
            c.S3 = c.V0 - 2048u;
            c.S1 = 0u;
            c.S2 = 2148007936u;
            c.S2 = c.S2 - 10152u;
            c.A0 = c.S2;
// Interrupts are polled once per iteration. A failed allocation skips setting up that child, but
// the counter still advances, so there are always exactly six attempts.
L_8019D80C:
            Interrupts.Poll(c, m);
            c.A1 = c.S2 + 6016u;
            c.RA = 2149177360u;
            RBO6_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 != 0) {
				goto L_8019D8A4;
            }
            c.A0 = 22u;
            goto L_8019D8BC;
L_8019D8A4:
            c.A0 = 22u;
            c.A1 = 2147942400u;
            c.A1 = a.ReadU32(c.A1 - 15432u);
            c.A2 = c.S0;
            c.RA = 2149177388u;
            // The source pointer is read again after the create call, and that entity's +36 plus 1
            // becomes the child's +36.
            RBO6_CreateEntityFromEntity(c, m);
            c.V0 = 6u;
            c.V0 = c.V0 - c.S1;
            // The byte at +137 counts down from 6 for the first child to 1 for the sixth.
            a.WriteU8(c.S0 + 137u, (byte)c.V0);
            a.WriteU8(c.S0 + 136u, (byte)c.S4);
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 - 15432u);
            c.V0 = 2u;
            a.WriteU16(c.S0 + 48u, (ushort)c.V0);
            a.WriteU16(c.S0 + 132u, (ushort)c.S3);
            c.V0 = a.ReadU16(c.V1 + 36u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S0 + 36u, (ushort)c.V0);
L_8019D8BC:
            c.S1 = c.S1 + 1u;
            c.V0 = (uint)((int)c.S1 < 6 ? 1 : 0);
            if (c.V0 != 0) {
                // A0 must be reloaded with the allocation base before each loop pass because the
                // create call overwrote it with 22.
                c.A0 = c.S2;
				goto L_8019D80C;
            }
            c.A0 = c.S2;
            c.RA = a.ReadU32(c.SP + 36u);
            c.S4 = a.ReadU32(c.SP + 32u);
            c.S3 = a.ReadU32(c.SP + 28u);
            c.S2 = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 40u;
            return;
        }
    }
};
