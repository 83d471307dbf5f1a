/*
 * Per-frame entity routines that work on a CPU register context and a PSMemory. Each routine
 * reaches its entity record through a pointer in S0 or A0 and reads or writes fields at fixed byte
 * offsets. The three Entity* methods run initialization on the call where the 16-bit field at
 * offset 44 is zero and run the update path on later calls. New entities are spawned by calling
 * AllocEntity_np3, then CreateEntityFromEntity_np3 with a type number, the parent in A1 and the
 * new slot in A2; a zero slot skips the spawn. The short func_* methods end by restoring RA, S1
 * and S0 from an 80-byte stack frame that they never push, so the caller must already have set up
 * that frame with S0 holding the entity.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_np3
    {
        /// <summary>
        /// Increments the 16-bit field at offset 46 of the entity in S0, then pops the 80-byte
        /// frame by reloading RA, S1 and S0 from SP+72, +68 and +64. Outside a frame laid out this
        /// way, it would load arbitrary values into those registers and shift SP.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C8670(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
            // The field is read, incremented and stored as 16 bits, so 65535 wraps to 0.
            c.V0 = memory.ReadU16(c.S0 + 46);
            c.V0 = c.V0 + 1;
            memory.WriteU16(c.S0 + 46, (ushort)c.V0);
            c.RA = memory.ReadU32(c.SP + 72);
            c.S1 = memory.ReadU32(c.SP + 68);
            c.S0 = memory.ReadU32(c.SP + 64);
            c.SP = c.SP + 80;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C867C(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
            // A0 is a constant base plus 9148, passed to AnimateEntity_np3 with the entity in A1.
            // The same base plus other offsets addresses the tables read further down.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9148;
            c.A1 = c.S0;
            c.RA = 2149353100u;
            AnimateEntity_np3(c, m);
            // The byte at offset 160 picks the branch. If it is nonzero, the top two bits of the
            // flags at 52 are set, the entity is moved, and 16384 is added to the 32-bit field at
            // 12. If it is zero, UnkCollisionFunc3_np3 is consulted instead.
            c.V0 = memory.ReadU8(c.S0 + 160);
            if (c.V0 != 0)
            {
                c.V1 = 3221225472u;
                c.V0 = memory.ReadU32(c.S0 + 52);
                c.V0 = c.V0 | c.V1;
                memory.WriteU32(c.S0 + 52, c.V0);
                c.RA = 2149353188u;
                MoveEntity_np3(c, m);
                c.V0 = memory.ReadU32(c.S0 + 12);
                c.V0 = c.V0 + 16384;
                memory.WriteU32(c.S0 + 12, c.V0);
            }
            else
            {
                c.V1 = 3221225472u;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 9052;
                c.RA = 2149353132u;
                UnkCollisionFunc3_np3(c, m);
                c.V0 = c.V0 & 1;
                // Only bit 0 of the returned V0 is tested. When it is set, the fields at 80 and 82
                // are cleared and the field at 46 is advanced by one.
                if (c.V0 != 0)
                {
                    c.V0 = memory.ReadU16(c.S0 + 46);
                    memory.WriteU16(c.S0 + 82, (ushort)0);
                    memory.WriteU16(c.S0 + 80, (ushort)0);
                    c.V0 = c.V0 + 1;
                    memory.WriteU16(c.S0 + 46, (ushort)c.V0);
                }
            }
            // V0 holds byte 132 plus 1 and is computed before the sign test. Both branches store
            // it back, so the byte counts calls and wraps from 255 to 0.
            c.V0 = memory.ReadU8(c.S0 + 132);
            c.V1 = memory.ReadU32(c.S0 + 12);
            c.V0 = c.V0 + 1;
            // The sign of the 32-bit field at 12 picks the branch. When it is non-negative, the
            // field at 22 becomes 690, and CheckMermanEnteringWater_np3 runs with A0 = 21 only
            // when the value is strictly positive. When it is negative, the field at 140 feeds
            // field 22 and a child entity is spawned.
            if ((int)c.V1 >= 0)
            {
                memory.WriteU8(c.S0 + 132, (byte)c.V0);
                c.V1 = memory.ReadU32(c.S0 + 12);
                c.V0 = 690;
                if ((int)c.V1 <= 0)
                {
                    memory.WriteU16(c.S0 + 22, (ushort)c.V0);
                }
                else
                {
                    memory.WriteU16(c.S0 + 22, (ushort)c.V0);
                    c.A0 = 21;
                    c.RA = 2149353416u;
                    CheckMermanEnteringWater_np3(c, m);
                }
            }
            else
            {
                memory.WriteU8(c.S0 + 132, (byte)c.V0);
                // While the field at 140 is 691 or more, it drops by 1 on calls where byte 132 is
                // a multiple of 4. This path therefore never takes it below 690; for example, 694
                // needs about 16 calls to reach 690.
                c.V0 = memory.ReadU16(c.S0 + 140);
                c.V0 = (c.V0 < 691) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V0 = memory.ReadU8(c.S0 + 132);
                    c.V0 = c.V0 & 3;
                    if (c.V0 == 0)
                    {
                        c.V0 = memory.ReadU16(c.S0 + 140);
                        c.V0 = c.V0 - 1;
                        memory.WriteU16(c.S0 + 140, (ushort)c.V0);
                    }
                }
                // A0 is taken from a second constant base, and A1 = A0 + 4512. Both go to
                // AllocEntity_np3, whose result in V0 is kept in S1.
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 8648;
                c.V0 = memory.ReadU16(c.S0 + 140);
                c.A1 = c.A0 + 4512;
                memory.WriteU16(c.S0 + 22, (ushort)c.V0);
                c.RA = 2149353304u;
                AllocEntity_np3(c, m);
                c.S1 = c.V0;
                // A0 = 59 is set in both arms but is consumed only by CreateEntityFromEntity_np3,
                // which builds a type-59 child from the entity in S0.
                if (c.S1 == 0)
                {
                    c.A0 = 59;
                }
                else
                {
                    c.A0 = 59;
                    c.A1 = c.S0;
                    c.A2 = c.S1;
                    c.RA = 2149353328u;
                    CreateEntityFromEntity_np3(c, m);
                    c.RA = 2149353336u;
                    // The V0 left by Dispatcher.Call is used as a number. Its low two bits times
                    // 4, minus 6, are added to the child's field at 2, which gives an offset from
                    // -6 to +6. For example, V0 & 3 = 2 gives 8 - 6 = +2.
                    Dispatcher.Call(c, m, 2149290172u);
                    c.V0 = c.V0 & 3;
                    c.V1 = memory.ReadU16(c.S1 + 2);
                    c.V0 = c.V0 << 2;
                    c.V1 = c.V1 - 6;
                    c.V1 = c.V1 + c.V0;
                    memory.WriteU16(c.S1 + 2, (ushort)c.V1);
                    // The parent's field at 80 indexes a table of 32-bit words at base + 9240, and
                    // the chosen word is copied to the child's field at 8. For example, index 2
                    // reads base + 9248.
                    c.V0 = memory.ReadU16(c.S0 + 80);
                    c.V0 = c.V0 << 2;
                    c.At = 2149056512u;
                    c.At = c.At + c.V0;
                    c.V0 = memory.ReadU32(c.At + 9240);
                    memory.WriteU32(c.S1 + 8, c.V0);
                }
            }
            // Every branch above falls through to this same 80-byte frame pop.
            c.RA = memory.ReadU32(c.SP + 72);
            c.S1 = memory.ReadU32(c.SP + 68);
            c.S0 = memory.ReadU32(c.SP + 64);
            c.SP = c.SP + 80;
        }
        /// <summary>
        /// Animates the entity in S0 with the data at base + 9180. If AnimateEntity_np3 returns 0,
        /// SetStep_np3 is called with 5. The method then pops the shared 80-byte frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C87D0(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9180;
            c.A1 = c.S0;
            c.RA = 2149353440u;
            AnimateEntity_np3(c, m);
            if (c.V0 == 0)
            {
                c.A0 = 5;
                c.RA = 2149354644u;
                SetStep_np3(c, m);
            }
            c.RA = memory.ReadU32(c.SP + 72);
            c.S1 = memory.ReadU32(c.SP + 68);
            c.S0 = memory.ReadU32(c.SP + 64);
            c.SP = c.SP + 80;
        }
        /// <summary>
        /// Stores V0 + 1 into the field at 46 without loading anything first. The caller must
        /// therefore leave the value to be incremented in V0 and the entity in S0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C8AC4(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
            c.V0 = c.V0 + 1;
            memory.WriteU16(c.S0 + 46, (ushort)c.V0);
            c.RA = memory.ReadU32(c.SP + 72);
            c.S1 = memory.ReadU32(c.SP + 68);
            c.S0 = memory.ReadU32(c.SP + 64);
            c.SP = c.SP + 80;
        }
        /// <summary>
        /// Destroys the entity in S0 and then pops the frame. S0 must be passed in A0 before the
        /// restore, because the restore overwrites S0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C8DD0(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
            c.A0 = c.S0;
            c.RA = 2149354968u;
            DestroyEntity_np3(c, m);
            c.RA = memory.ReadU32(c.SP + 72);
            c.S1 = memory.ReadU32(c.SP + 68);
            c.S0 = memory.ReadU32(c.SP + 64);
            c.SP = c.SP + 80;
        }
        /// <summary>
        /// Performs only the frame pop: it restores RA, S1 and S0 and releases 80 bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C8DD8(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
            c.RA = memory.ReadU32(c.SP + 72);
            c.S1 = memory.ReadU32(c.SP + 68);
            c.S0 = memory.ReadU32(c.SP + 64);
            c.SP = c.SP + 80;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityMermanFireball_np3(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
            // Pushes a 40-byte frame that saves S0, S1, S2 and RA. S1 keeps the entity pointer
            // from A0 across the calls, because A0 is reused for arguments.
            c.SP = c.SP - 40;
            memory.WriteU32(c.SP + 28, c.S1);
            c.S1 = c.A0;
            memory.WriteU32(c.SP + 36, c.RA);
            memory.WriteU32(c.SP + 32, c.S2);
            memory.WriteU32(c.SP + 24, c.S0);
            c.V0 = memory.ReadU16(c.S1 + 44);
            if (c.V0 == 0)
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2776;
                c.RA = 2149355048u;
                InitializeEntity_np3(c, m);
                // The field at 20 chooses the sign of the 32-bit field at 8. Zero gives 4294836224
                // (-131072) | 32768 = -98304, and nonzero gives 65536 | 32768 = 98304.
                c.V1 = memory.ReadU16(c.S1 + 20);
                c.V0 = 6;
                memory.WriteU8(c.S1 + 70, (byte)c.V0);
                c.V0 = 3;
                memory.WriteU16(c.S1 + 86, (ushort)0);
                memory.WriteU8(c.S1 + 71, (byte)c.V0);
                if (c.V1 == 0)
                {
                    c.V0 = 4294836224u;
                }
                else
                {
                    c.V0 = 4294836224u;
                    c.V0 = 65536u;
                }
                c.V0 = c.V0 | 32768;
                memory.WriteU32(c.S1 + 8, c.V0);
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152;
                c.A1 = c.A0 + 6016;
                // S2 holds 3 so the same value can be written to byte 25 of both the fireball and
                // its child.
                c.S2 = 3;
                c.V0 = 128;
                memory.WriteU8(c.S1 + 25, (byte)c.S2);
                memory.WriteU16(c.S1 + 26, (ushort)c.V0);
                memory.WriteU16(c.S1 + 28, (ushort)c.V0);
                c.RA = 2149355128u;
                AllocEntity_np3(c, m);
                c.S0 = c.V0;
                // If AllocEntity_np3 returns zero, no child is made, but the fireball's own
                // initialization has already been done.
                if (c.S0 == 0)
                {
                    c.A0 = 21;
                }
                else
                {
                    // The child is created as type 21 from the fireball. It then gets byte 148 =
                    // 4, byte 25 = 3, 192 in both fields 26 and 28, and the parent's field at 36
                    // plus 8.
                    c.A0 = 21;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149355152u;
                    CreateEntityFromEntity_np3(c, m);
                    c.V0 = 4;
                    memory.WriteU8(c.S0 + 148, (byte)c.V0);
                    memory.WriteU8(c.S0 + 25, (byte)c.S2);
                    c.V0 = memory.ReadU16(c.S1 + 36);
                    c.V1 = 192;
                    memory.WriteU16(c.S0 + 26, (ushort)c.V1);
                    memory.WriteU16(c.S0 + 28, (ushort)c.V1);
                    c.V0 = c.V0 + 8;
                    memory.WriteU16(c.S0 + 36, (ushort)c.V0);
                }
            }
            else
            {
                // The update path animates with the data at base + 9216 and then moves the entity.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 9216;
                c.A1 = c.S1;
                c.RA = 2149355208u;
                AnimateEntity_np3(c, m);
                c.RA = 2149355216u;
                MoveEntity_np3(c, m);
                // The field at 26 is read as signed. While it is below 256, fields 26 and 28 both
                // grow by 8 per call, so starting from 128 they reach 256 after 16 updates and
                // then stay there.
                c.V0 = (uint)(short)memory.ReadU16(c.S1 + 26);
                c.V1 = c.V0;
                c.V0 = ((int)c.V0 < 256) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V0 = c.V1 + 8;
                }
                else
                {
                    c.V0 = c.V1 + 8;
                    memory.WriteU16(c.S1 + 26, (ushort)c.V0);
                    memory.WriteU16(c.S1 + 28, (ushort)c.V0);
                }
                // When bit 256 of the flags at 52 is set, the fireball ends. A type-2 entity is
                // spawned from it with that entity's field at 48 zeroed, and the fireball is
                // destroyed whether or not the spawn succeeded.
                c.V0 = memory.ReadU32(c.S1 + 52);
                c.V0 = c.V0 & 256;
                if (c.V0 != 0)
                {
                    c.A0 = 2148007936u;
                    c.A0 = c.A0 - 10152;
                    c.A1 = c.A0 + 6016;
                    c.RA = 2149355284u;
                    AllocEntity_np3(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0)
                    {
                        c.A0 = 2;
                    }
                    else
                    {
                        c.A0 = 2;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 2149355308u;
                        CreateEntityFromEntity_np3(c, m);
                        memory.WriteU16(c.S0 + 48, (ushort)0);
                    }
                    c.A0 = c.S1;
                    c.RA = 2149355320u;
                    DestroyEntity_np3(c, m);
                }
            }
            // Restores the four saved registers and releases the 40-byte frame.
            c.RA = memory.ReadU32(c.SP + 36);
            c.S2 = memory.ReadU32(c.SP + 32);
            c.S1 = memory.ReadU32(c.SP + 28);
            c.S0 = memory.ReadU32(c.SP + 24);
            c.SP = c.SP + 40;
        }
        /// <summary>
        /// On the first call, with field 44 at zero, this method initializes with the data at base
        /// + 2764. It clears fields 86 and 60, adds 4 to field 36 and sets bit 8192 in the flags at
        /// 52. On every call, including that first one, it moves the entity, adds 10240 to the
        /// 32-bit field at 12, and animates with the data at base + 9236. It destroys itself when
        /// AnimateEntity_np3 returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityMermanJumpAir_np3(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
            c.SP = c.SP - 24;
            memory.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 20, c.RA);
            c.V0 = memory.ReadU16(c.S0 + 44);
            if (c.V0 == 0)
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2764;
                c.RA = 2149355396u;
                InitializeEntity_np3(c, m);
                c.V0 = memory.ReadU16(c.S0 + 36);
                c.V1 = memory.ReadU32(c.S0 + 52);
                memory.WriteU16(c.S0 + 86, (ushort)0);
                memory.WriteU16(c.S0 + 60, (ushort)0);
                c.V0 = c.V0 + 4;
                c.V1 = c.V1 | 8192;
                memory.WriteU16(c.S0 + 36, (ushort)c.V0);
                memory.WriteU32(c.S0 + 52, c.V1);
            }
            c.RA = 2149355436u;
            MoveEntity_np3(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9236;
            // The 10240 is added only after MoveEntity_np3 has already run for this call.
            c.V0 = memory.ReadU32(c.S0 + 12);
            c.A1 = c.S0;
            c.V0 = c.V0 + 10240;
            memory.WriteU32(c.S0 + 12, c.V0);
            c.RA = 2149355464u;
            AnimateEntity_np3(c, m);
            if (c.V0 == 0)
            {
                c.A0 = c.S0;
                c.RA = 2149355480u;
                DestroyEntity_np3(c, m);
            }
            c.RA = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        /// <summary>
        /// Initializes once from tables selected by the field at 48. Then, on each update, it
        /// advances a counter and position until the counter passes a per-index limit, and destroys
        /// the entity at that point.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityMermanExplosion_np3(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
            c.SP = c.SP - 24;
            memory.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 20, c.RA);
            c.V0 = memory.ReadU16(c.S0 + 44);
            if (c.V0 == 0)
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2644;
                c.RA = 2149355548u;
                InitializeEntity_np3(c, m);
                // The field at 48 indexes three tables from the same base with different strides.
                // Bytes at +9300 give field 86, 32-bit words at +9280 (index × 4) give field 12,
                // and halfwords at +9304 (index × 2) give the counter limit used in the update
                // path.
                c.V1 = memory.ReadU16(c.S0 + 48);
                c.V0 = 33467;
                memory.WriteU16(c.S0 + 22, (ushort)c.V0);
                c.V0 = 2;
                memory.WriteU16(c.S0 + 84, (ushort)c.V0);
                c.At = 2149056512u;
                c.At = c.At + c.V1;
                c.V0 = memory.ReadU8(c.At + 9300);
                c.V1 = memory.ReadU16(c.S0 + 48);
                c.V1 = c.V1 << 2;
                memory.WriteU16(c.S0 + 86, (ushort)c.V0);
                // Field 44 is reloaded after InitializeEntity_np3 and then incremented, which
                // sends later calls to the update path.
                c.V0 = memory.ReadU16(c.S0 + 44);
                c.At = 2149056512u;
                c.At = c.At + c.V1;
                c.V1 = memory.ReadU32(c.At + 9280);
                c.V0 = c.V0 + 1;
                memory.WriteU16(c.S0 + 44, (ushort)c.V0);
                memory.WriteU32(c.S0 + 12, c.V1);
            }
            else
            {
                // Each update adds 1 to the counter at 82 and adds the 32-bit field at 12 to the
                // one at 4. The field at 86 advances only when the new counter is even, which is
                // every second call.
                c.V0 = memory.ReadU16(c.S0 + 82);
                c.A0 = memory.ReadU32(c.S0 + 12);
                c.V0 = c.V0 + 1;
                memory.WriteU16(c.S0 + 82, (ushort)c.V0);
                c.V0 = memory.ReadU32(c.S0 + 4);
                c.V1 = memory.ReadU16(c.S0 + 82);
                c.V0 = c.V0 + c.A0;
                c.V1 = c.V1 & 1;
                if (c.V1 != 0)
                {
                    memory.WriteU32(c.S0 + 4, c.V0);
                }
                else
                {
                    memory.WriteU32(c.S0 + 4, c.V0);
                    c.V0 = memory.ReadU16(c.S0 + 86);
                    c.V0 = c.V0 + 1;
                    memory.WriteU16(c.S0 + 86, (ushort)c.V0);
                }
                // The entity is destroyed once the signed counter exceeds its limit. With a limit
                // of 10, the call that makes the counter 11 destroys it.
                c.V0 = memory.ReadU16(c.S0 + 48);
                c.V1 = (uint)(short)memory.ReadU16(c.S0 + 82);
                c.V0 = c.V0 << 1;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = memory.ReadU16(c.At + 9304);
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.A0 = c.S0;
                    c.RA = 2149355732u;
                    DestroyEntity_np3(c, m);
                }
            }
            c.RA = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
        /// <summary>
        /// Chooses the next step. SetStep_np3 is called with 5 when UnkCollisionFunc2_np3 (data at
        /// base + 9536) returns 128, or when UnkCollisionFunc_np3 (data at base + 9544, A1 = 3)
        /// returns a value with bit 2 set. Otherwise a countdown and a distance-and-side test may
        /// call SetStep_np3 with 4.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BoneScimitarAttackCheck_np3(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
            c.SP = c.SP - 24;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9536;
            memory.WriteU32(c.SP + 20, c.RA);
            memory.WriteU32(c.SP + 16, c.S0);
            c.RA = 2149355776u;
            UnkCollisionFunc2_np3(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 9544;
            // S0 was saved on entry, so it can hold the first collision result across the second
            // call.
            c.S0 = c.V0;
            c.A1 = 3;
            c.RA = 2149355796u;
            UnkCollisionFunc_np3(c, m);
            c.V1 = c.V0;
            c.V0 = 128;
            bool hitWall = c.S0 == c.V0;
            c.V0 = c.V1 & 2;
            if (hitWall || c.V0 != 0)
            {
                c.A0 = 5;
                c.RA = 2149355828u;
                SetStep_np3(c, m);
            }
            else
            {
                // A pointer is loaded from a fixed address formed by the constant minus 15432.
                // Byte 124 of the object it points to acts as a countdown: while it is nonzero, it
                // is decremented once per call and no other test runs.
                c.V1 = 2147942400u;
                c.V1 = memory.ReadU32(c.V1 - 15432);
                c.V0 = memory.ReadU8(c.V1 + 124);
                if (c.V0 == 0)
                {
                    c.RA = 2149355872u;
                    // The distance test is signed, so only values below 64 pass.
                    GetDistanceToPlayerX_np3(c, m);
                    c.V0 = ((int)c.V0 < 64) ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        // The pointer is read again here rather than taken from V1, which the
                        // distance call may have changed. The field at 20 of the pointed-to object
                        // is compared with bit 0 of GetSideToPlayer_np3, and only a mismatch
                        // selects step 4.
                        c.V0 = 2147942400u;
                        c.V0 = memory.ReadU32(c.V0 - 15432);
                        c.S0 = memory.ReadU16(c.V0 + 20);
                        c.RA = 2149355908u;
                        GetSideToPlayer_np3(c, m);
                        c.V0 = c.V0 & 1;
                        if (c.S0 != c.V0)
                        {
                            c.A0 = 4;
                            c.RA = 2149355928u;
                            SetStep_np3(c, m);
                        }
                    }
                }
                else
                {
                    c.V0 = memory.ReadU8(c.V1 + 124);
                    c.V0 = c.V0 - 1;
                    memory.WriteU8(c.V1 + 124, (byte)c.V0);
                }
            }
            // Restores S0 and RA and releases the 24-byte frame.
            c.RA = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
    }
}
