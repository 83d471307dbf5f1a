/*
 * Three routines that each update one entity record whose address arrives in A0, keeping it in a
 * saved register because A0 is reused for call arguments. The orb and blood routines branch on the
 * entity halfword at +0x2C: 0 runs setup, 1 runs the per-frame update, and any other value returns
 * at once. The foreground routine runs setup only when that halfword is 0 and animates on every
 * call. All state lives in the CpuContext registers and in memory reached through PSMemory. Each
 * routine saves the callee-saved registers and RA in a stack frame below SP and restores them on
 * every exit. The orb and blood routines get an index from a function pointer read at a fixed
 * address, keep it in entity word +0x64, and fill 0x34-byte records at 0x80086FEC + 0x34 * index.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
        public static partial class SoTN_wrp
    {
        /// <summary>
        /// Step 0 gets a record index, initializes the entity and sets heading +0x7C to the angle
        /// toward the record at 0x800733D8, offset by a random table value. Step 1 steers that
        /// heading a little each frame, moves and animates the entity, and writes a rectangle into
        /// the indexed record. It destroys the entity once byte +0x48 is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntitySoulStealOrb_wrp(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // Opens a 0x20-byte frame and saves S1, RA and S0, which this method overwrites; every
            // path ends at L3, which restores them.
            c.SP -= 0x20u;
            a.WriteU32(c.SP + 0x14u, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 0x18u, c.RA);
            a.WriteU32(c.SP + 0x10u, c.S0);
            // Step halfword: 0 falls through to setup, 1 jumps to L0 with V1 = 16 as the counter
            // target, and any other value returns.
            c.V1 = a.ReadU16(c.S1 + 0x2Cu);
            if (c.V1 == 0)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    c.V1 = 0x10u;
                    goto L0;
                }
                c.V1 = 0x10u;
                goto L3;
            }
            c.A0 = 0x4u;
            c.V0 = 0x80040000u;
            // Calls a function pointer read from a fixed slot with A0 = 4 and A1 = 1. Its low 16
            // bits, sign-extended, form an index; 0xFFFF becomes -1 and sends control to L1, which
            // destroys the entity.
            c.V0 = a.ReadU32(c.V0 - 0x3848u);
            c.A1 = 0x1u;
            c.RA = 0x8019265Cu;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            if (c.S0 == c.V0) goto L1;
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x44Cu;
            c.RA = 0x80192680u;
            InitializeEntity_wrp(c, m);
            c.A0 = c.S1;
            c.A1 = 0x80070000u;
            c.A1 = c.A1 + 0x33D8u;
            // V0 = 0x34 * index, built as 2s+s = 3s, then 12s, 13s and 52s. For index 2 this gives
            // 0x68, so the 8 lands at 0x80086FEC + 0x68 + 0x32, which is field 0x32 of that
            // record.
            c.V0 = c.S0 << 1;
            c.V0 = c.V0 + c.S0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x8u;
            c.At = 0x80080000u;
            c.At = c.At + c.V0;
            a.WriteU16(c.At + 0x701Eu, (ushort)c.V1);
            // The index goes to +0x64 so step 1 can find the record again. The code also clears
            // +0x54 and sets bit 0x800000 in the word at +0x34.
            c.V0 = a.ReadU32(c.S1 + 0x34u);
            c.V1 = 0x800000u;
            a.WriteU32(c.S1 + 0x64u, c.S0);
            a.WriteU16(c.S1 + 0x54u, 0x0);
            c.V0 = c.V0 | c.V1;
            a.WriteU32(c.S1 + 0x34u, c.V0);
            c.RA = 0x801926CCu;
            // A0 and A1 were set above to the entity and the fixed record at 0x800733D8; the
            // returned angle is kept in S0.
            GetAngleBetweenEntities_wrp(c, m);
            c.S0 = c.V0;
            // A2 = (signed +0x6 < 0x71) and V1 = (signed +0x2 < halfword at 0x800733DA). The
            // branch below leaves A1 = 1 exactly when the two tests agree: both true gives A1 = A2
            // = 1, while V1 false with A2 = 1 gives A1 = 0.
            c.V1 = (uint)(short)a.ReadU16(c.S1 + 0x6u);
            c.A0 = 0x80070000u;
            c.A0 = (uint)(short)a.ReadU16(c.A0 + 0x33DAu);
            c.A2 = ((int)c.V1 < (int)0x71u) ? 1u : 0u;
            c.V1 = (uint)(short)a.ReadU16(c.S1 + 0x2u);
            c.V1 = ((int)c.V1 < (int)c.A0) ? 1u : 0u;
            if (c.V1 == 0)
            {
                c.A1 = c.A2 ^ 1u;
            }
            else
            {
                c.A1 = c.A2 ^ 1u;
                c.A1 = c.A2;
            }
            c.V0 = c.A1 & 0xFFFFu;
            // Random_wrp & 7, doubled, picks one of eight halfwords at 0x801810A0. That offset is
            // subtracted from the angle when A1 is set and added otherwise.
            if (c.V0 != 0)
            {
                c.RA = 0x8019270Cu;
                Random_wrp(c, m);
                c.V0 = c.V0 & 0x7u;
                c.V0 = c.V0 << 1;
                c.At = 0x80180000u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU16(c.At + 0x10A0u);
                c.V0 = c.S0 - c.V0;
            }
            else
            {
                c.RA = 0x80192730u;
                Random_wrp(c, m);
                c.V0 = c.V0 & 0x7u;
                c.V0 = c.V0 << 1;
                c.At = 0x80180000u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU16(c.At + 0x10A0u);
                c.V0 = c.V0 + c.S0;
            }
            // Sets the starting heading, puts 0x400 at +0x80, and zeroes +0x7E and +0x3C; step 1
            // raises +0x80 and +0x7E and may set +0x3C.
            a.WriteU16(c.S1 + 0x7Cu, (ushort)c.V0);
            c.V0 = 0x400u;
            a.WriteU16(c.S1 + 0x80u, (ushort)c.V0);
            a.WriteU16(c.S1 + 0x7Eu, 0x0);
            a.WriteU16(c.S1 + 0x3Cu, 0x0);
            goto L3;
        // Step 1 counts +0x82 up by one per call and sets +0x3C to 1 only on the call where the
        // signed count equals 16.
        L0:
            c.V0 = a.ReadU16(c.S1 + 0x82u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 0x82u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if (c.V0 != c.V1)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                a.WriteU16(c.S1 + 0x3Cu, (ushort)c.V0);
            }
            // If byte +0x48 is nonzero the orb ends. The global halfword at 0x80072F76 becomes 1,
            // and 0x80072F78 becomes 8, only if it was still 0; then L1 destroys the entity.
            c.V0 = a.ReadU8(c.S1 + 0x48u);
            if (c.V0 == 0) goto L2;
            c.V1 = 0x80070000u;
            c.V1 = c.V1 + 0x2F76u;
            c.V0 = a.ReadU16(c.V1);
            if (c.V0 != 0)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                a.WriteU16(c.V1, (ushort)c.V0);
                c.V0 = 8u;
                c.At = 0x80070000u;
                a.WriteU16(c.At + 0x2F78u, (ushort)c.V0);
            }
        // Shared destroy path for a -1 index in step 0 and for byte +0x48 being set in step 1.
        L1:
            c.A0 = c.S1;
            c.RA = 0x801927C8u;
            DestroyEntity_wrp(c, m);
            goto L3;
        // While signed +0x1A is below 0x100, +0x1C grows by 16 and that sum is written to both
        // +0x1C and +0x1A.
        L2:
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 0x1Au);
            c.V0 = ((int)c.V0 < (int)0x100u) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V0 = a.ReadU16(c.S1 + 0x1Cu);
                c.V0 = c.V0 + 16u;
                a.WriteU16(c.S1 + 0x1Cu, (ushort)c.V0);
                a.WriteU16(c.S1 + 0x1Au, (ushort)c.V0);
            }
            // +0x7E climbs by 2 up to 0x200 and +0x80 by 4 up to 0x800. Each unsigned test runs
            // before the add, so start values of 0 and 0x400 stop exactly at 0x200 and 0x800.
            c.V0 = a.ReadU16(c.S1 + 0x7Eu);
            c.V0 = ((ushort)c.V0 < (ushort)0x200u) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V0 = a.ReadU16(c.S1 + 0x7Eu);
                c.V0 = c.V0 + 2u;
                a.WriteU16(c.S1 + 0x7Eu, (ushort)c.V0);
            }
            c.V0 = a.ReadU16(c.S1 + 0x80u);
            c.V0 = ((ushort)c.V0 < (ushort)0x800u) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V0 = a.ReadU16(c.S1 + 0x80u);
                c.V0 = c.V0 + 4u;
                a.WriteU16(c.S1 + 0x80u, (ushort)c.V0);
            }
            c.A1 = 0x80070000u;
            c.A1 = c.A1 + 0x33D8u;
            c.A0 = c.S1;
            c.RA = 0x80192850u;
            // GetNormalizedAngle_wrp receives A0 = +0x7E, A1 = the current heading +0x7C and A2 =
            // the fresh angle to 0x800733D8. Its result becomes the new heading and is passed with
            // +0x80 to UnkEntityFunc0_wrp before MoveEntity_wrp runs.
            GetAngleBetweenEntities_wrp(c, m);
            c.A0 = a.ReadU16(c.S1 + 0x7Eu);
            c.A1 = a.ReadU16(c.S1 + 0x7Cu);
            c.A2 = c.V0 & 0xFFFFu;
            c.RA = 0x80192860u;
            GetNormalizedAngle_wrp(c, m);
            c.A1 = a.ReadU16(c.S1 + 0x80u);
            c.A0 = c.V0 & 0xFFFFu;
            a.WriteU16(c.S1 + 0x7Cu, (ushort)c.V0);
            c.RA = 0x80192870u;
            UnkEntityFunc0_wrp(c, m);
            c.A0 = c.S1;
            c.RA = 0x80192878u;
            MoveEntity_wrp(c, m);
            // Repeats the 0x34 * index arithmetic on +0x64, now from base 0x80086FEC, so S0 is the
            // record start. AnimateEntity_wrp gets 0x80181110 and the entity.
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x1110u;
            c.V1 = a.ReadU32(c.S1 + 0x64u);
            c.A1 = c.S1;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6FECu;
            c.S0 = c.V0 + c.V1;
            c.RA = 0x801928ACu;
            AnimateEntity_wrp(c, m);
            c.V0 = 0x18u;
            a.WriteU16(c.S0 + 0x1Au, (ushort)c.V0);
            c.V0 = 0x194u;
            a.WriteU16(c.S0 + 0xEu, (ushort)c.V0);
            // The table at 0x801810B0 holds 16-byte entries of eight halfwords, selected by +0x56
            // minus one: ((v << 3) - 8) & 0xFFFF halfwords, doubled to bytes. For example, +0x56 =
            // 3 gives 16 halfwords, 32 bytes, which is entry 2.
            c.V0 = a.ReadU16(c.S1 + 0x56u);
            c.V1 = 0x80180000u;
            c.V1 = c.V1 + 0x10B0u;
            c.V0 = c.V0 << 3;
            c.V0 = c.V0 - 0x8u;
            c.V0 = c.V0 & 0xFFFFu;
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            // With X = entity +0x2, Y = +0x6 and entry t: x0 = X+t0, y0 = Y+t1, x1 = x0+t2, y1 =
            // y0+t3. These are stored as corner pairs (0x08,0x0A) = (x0,y0), (0x14,0x16) =
            // (x1,y0), (0x20,0x22) = (x0,y1) and (0x2C,0x2E) = (x1,y1).
            c.V1 = a.ReadU16(c.S1 + 0x2u);
            c.A0 = a.ReadU16(c.V0);
            c.V0 = c.V0 + 2u;
            c.V1 = c.V1 + c.A0;
            a.WriteU16(c.S0 + 0x20u, (ushort)c.V1);
            a.WriteU16(c.S0 + 0x8u, (ushort)c.V1);
            c.V1 = a.ReadU16(c.S1 + 0x6u);
            c.A0 = a.ReadU16(c.V0);
            c.V0 = c.V0 + 2u;
            c.V1 = c.V1 + c.A0;
            a.WriteU16(c.S0 + 0x16u, (ushort)c.V1);
            a.WriteU16(c.S0 + 0xAu, (ushort)c.V1);
            c.V1 = a.ReadU16(c.S0 + 0x8u);
            c.A0 = a.ReadU16(c.V0);
            c.V0 = c.V0 + 2u;
            c.V1 = c.V1 + c.A0;
            a.WriteU16(c.S0 + 0x2Cu, (ushort)c.V1);
            a.WriteU16(c.S0 + 0x14u, (ushort)c.V1);
            c.V1 = a.ReadU16(c.S0 + 0xAu);
            c.A0 = a.ReadU16(c.V0);
            c.V0 = c.V0 + 2u;
            c.V1 = c.V1 + c.A0;
            a.WriteU16(c.S0 + 0x2Eu, (ushort)c.V1);
            a.WriteU16(c.S0 + 0x22u, (ushort)c.V1);
            // Low bytes of t4..t7 go beside the corners: t4 to 0x0C and 0x24, t5 to 0x0D and 0x19,
            // t6 to 0x18 and 0x30, t7 to 0x25 and 0x31.
            c.V1 = a.ReadU8(c.V0);
            c.V0 = c.V0 + 2u;
            a.WriteU8(c.S0 + 0x24u, (byte)c.V1);
            a.WriteU8(c.S0 + 0xCu, (byte)c.V1);
            c.V1 = a.ReadU8(c.V0);
            c.V0 = c.V0 + 2u;
            a.WriteU8(c.S0 + 0x19u, (byte)c.V1);
            a.WriteU8(c.S0 + 0xDu, (byte)c.V1);
            c.V1 = a.ReadU8(c.V0);
            a.WriteU8(c.S0 + 0x30u, (byte)c.V1);
            a.WriteU8(c.S0 + 0x18u, (byte)c.V1);
            c.V0 = a.ReadU8(c.V0 + 0x2u);
            a.WriteU8(c.S0 + 0x31u, (byte)c.V0);
            a.WriteU8(c.S0 + 0x25u, (byte)c.V0);
            // Copies entity +0x24 into record +0x26 and clears record +0x32, which step 0 set to
            // 8.
            c.V0 = a.ReadU16(c.S1 + 0x24u);
            a.WriteU16(c.S0 + 0x26u, (ushort)c.V0);
            a.WriteU16(c.S0 + 0x32u, 0x0);
        L3:
            c.RA = a.ReadU32(c.SP + 0x18u);
            c.S1 = a.ReadU32(c.SP + 0x14u);
            c.S0 = a.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 0x20u;
        }

        /// <summary>
        /// Step 0 gets a run of twelve records and seeds each with a jittered start point, values
        /// from UnkEntityFunc0_wrp and a fixed per-frame change. Step 1 counts +0x7C down from
        /// 0x30, may move the entity and track its distance, and updates all twelve records on
        /// every call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityEnemyBlood_wrp(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // Opens a 0x28-byte frame holding RA and S0 through S4; L6 restores them on every
            // exit.
            c.SP -= 0x28u;
            a.WriteU32(c.SP + 0x14u, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 0x24u, c.RA);
            a.WriteU32(c.SP + 0x20u, c.S4);
            a.WriteU32(c.SP + 0x1Cu, c.S3);
            a.WriteU32(c.SP + 0x18u, c.S2);
            a.WriteU32(c.SP + 0x10u, c.S0);
            // Step 0 falls through, step 1 goes to L2, and any other value goes to the epilogue.
            c.V1 = a.ReadU16(c.S1 + 0x2Cu);
            if (c.V1 == 0)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 != c.V0)
                {
                    goto L6;
                }
                goto L2;
            }
            c.A0 = 0x11u;
            c.V0 = 0x80040000u;
            // Calls a function pointer read from another fixed slot with A0 = 0x11 and A1 = 12.
            // The sign-extended 16-bit result is the first index, and -1 goes to L3, which
            // destroys the entity.
            c.V0 = a.ReadU32(c.V0 - 0x3820u);
            c.A1 = 0xCu;
            c.RA = 0x801929FCu;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S2 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFFu;
            if (c.S2 == c.V0) goto L3;
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x44Cu;
            c.S3 = 0x300u;
            c.RA = 0x80192A20u;
            InitializeEntity_wrp(c, m);
            // S0 = 0x8008701E + 0x34 * index, which is field 0x32 of the first record, so field f
            // is reached at S0 - (0x32 - f). S2 = 12 counts the passes and S3 starts the angle
            // spread at 0x300.
            c.A0 = 0x80080000u;
            c.A0 = c.A0 + 0x701Eu;
            c.V0 = c.S2 << 1;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S2;
            a.WriteU32(c.S1 + 0x64u, c.S2);
            c.S2 = 0xCu;
            c.V0 = c.V0 << 2;
            c.S0 = c.V0 + c.A0;
            // S4, read once from entity +0x30, picks the direction: nonzero uses angles 0xCC0 + S3
            // and a positive +0x8, while zero uses 0xB40 - S3 and the negated +0x8.
            c.S4 = a.ReadU16(c.S1 + 0x30u);
            c.V0 = 1u;
            // Entity setup: +0x3C = 1, countdown +0x7C = 0x30, byte +0x47 = 8, +0x24 = 0xC0, +0x54
            // and byte +0x46 cleared, and bit 0x800000 set in +0x34.
            a.WriteU16(c.S1 + 0x3Cu, (ushort)c.V0);
            c.V0 = 0x30u;
            a.WriteU16(c.S1 + 0x7Cu, (ushort)c.V0);
            c.V0 = 8u;
            a.WriteU8(c.S1 + 0x47u, (byte)c.V0);
            c.V0 = 0xC0u;
            a.WriteU16(c.S1 + 0x24u, (ushort)c.V0);
            c.V0 = a.ReadU32(c.S1 + 0x34u);
            c.V1 = 0x800000u;
            a.WriteU16(c.S1 + 0x54u, 0x0);
            a.WriteU8(c.S1 + 0x46u, 0x0);
            c.V0 = c.V0 | c.V1;
            a.WriteU32(c.S1 + 0x34u, c.V0);
        // One pass per record, with Interrupts.Poll called at the start of each pass.
        L0:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // Record fields 0x08 and 0x0A get entity +0x2 and +0x6 plus (Random & 7) - 5, a range
            // of -5..+2. Words 0x10 and 0x14 are cleared, and bytes 0x0C and 0x0D start at 4.
            c.RA = 0x80192A8Cu;
            Random_wrp(c, m);
            c.V0 = c.V0 & 0x7u;
            c.V1 = a.ReadU16(c.S1 + 0x2u);
            c.V0 = c.V0 - 0x5u;
            c.V1 = c.V1 + c.V0;
            a.WriteU16(c.S0 - 0x2Au, (ushort)c.V1);
            c.RA = 0x80192AA4u;
            Random_wrp(c, m);
            c.V1 = 0x4u;
            c.V0 = c.V0 & 0x7u;
            c.A0 = a.ReadU16(c.S1 + 0x6u);
            c.V0 = c.V0 - 0x5u;
            a.WriteU32(c.S0 - 0x22u, (uint)0x0u);
            a.WriteU32(c.S0 - 0x1Eu, (uint)0x0u);
            a.WriteU8(c.S0 - 0x26u, (byte)c.V1);
            a.WriteU8(c.S0 - 0x25u, (byte)c.V1);
            c.A0 = c.A0 + c.V0;
            // Both branches call Random_wrp once, and L1 uses that result. On the first pass S3 =
            // 0x300, so A0 is 0xFC0 when S4 is nonzero and 0x840 otherwise; S3 then drops by 0x40
            // per pass.
            if (c.S4 == 0)
            {
                a.WriteU16(c.S0 - 0x28u, (ushort)c.A0);
            }
            else
            {
                a.WriteU16(c.S0 - 0x28u, (ushort)c.A0);
                c.RA = 0x80192AD8u;
                Random_wrp(c, m);
                c.A0 = c.S3 + 0xCC0u;
                goto L1;
            }
            c.RA = 0x80192AE8u;
            Random_wrp(c, m);
            c.A0 = 0xB40u;
            c.A0 = c.A0 - c.S3;
        L1:
            c.V0 = c.V0 & 0xFu;
            c.V0 = c.V0 << 4;
            c.A1 = c.V0 + 0x180u;
            c.RA = 0x80192B00u;
            UnkEntityFunc0_wrp(c, m);
            // The entity words +0x8 and +0xC, as UnkEntityFunc0_wrp left them, are copied to
            // record words 0x18 and 0x1C.
            c.V0 = a.ReadU32(c.S1 + 0x8u);
            a.WriteU32(c.S0 - 0x1Au, c.V0);
            c.V0 = a.ReadU32(c.S1 + 0xCu);
            c.A0 = a.ReadU32(c.S0 - 0x1Au);
            // Divides word 0x18 by 64, rounding toward zero, by adding 63 to negatives before the
            // shift: -100 gives -37 >> 6 = -1, and 100 gives 1. The negated quotient goes to word
            // 0x28.
            if ((int)c.A0 >= 0)
            {
                a.WriteU32(c.S0 - 0x16u, c.V0);
            }
            else
            {
                a.WriteU32(c.S0 - 0x16u, c.V0);
                c.A0 = c.A0 + 0x3Fu;
            }
            // Taking HI of the product with 0x2AAAAAAB divides by 6, the >> 3 makes that 48, and
            // subtracting the sign bit rounds toward zero. Word 0x2C = 0xC00 - w/48, so w = 0x3000
            // gives 0x100 and 0x2C = 0xB00.
            c.V0 = 0x2AAA0000u;
            c.V1 = a.ReadU32(c.S0 - 0x16u);
            c.V0 = c.V0 | 0xAAABu;
            ulong _mul_0_1 = ((ulong)(int)c.V1) * ((ulong)(int)c.V0);
            c.LO = (uint)_mul_0_1;
            c.HI = (uint)(_mul_0_1 >> 32);
            c.S3 = c.S3 - 0x40u;
            c.S2 = c.S2 - 0x1u;
            c.V0 = (uint)((int)c.A0 >> 6);
            c.V0 = 0x0u - c.V0;
            c.V1 = (uint)((int)c.V1 >> 31);
            a.WriteU32(c.S0 - 0xAu, c.V0);
            c.V0 = c.HI;
            c.V0 = (uint)((int)c.V0 >> 3);
            c.V0 = c.V0 - c.V1;
            c.V0 = 0x0u - c.V0;
            c.V0 = c.V0 + 0xC00u;
            a.WriteU32(c.S0 - 0x6u, c.V0);
            c.RA = 0x80192B68u;
            // Countdown 0x20 and its reload value 0x22 both get 7..14. Byte 0x04 is set to 0x80,
            // 0x06 to 0x10 and 0x05 to 0, halfword 0x32 to 2, and 0x26 to entity +0x24.
            Random_wrp(c, m);
            c.V0 = c.V0 & 0x7u;
            c.V0 = c.V0 + 0x7u;
            a.WriteU16(c.S0 - 0x10u, (ushort)c.V0);
            a.WriteU16(c.S0 - 0x12u, (ushort)c.V0);
            c.V0 = 0x80u;
            a.WriteU8(c.S0 - 0x2Eu, (byte)c.V0);
            c.V0 = 0x10u;
            a.WriteU8(c.S0 - 0x2Cu, (byte)c.V0);
            a.WriteU8(c.S0 - 0x2Du, 0x0);
            c.V1 = a.ReadU16(c.S1 + 0x24u);
            c.V0 = 0x2u;
            a.WriteU16(c.S0 + 0x0u, (ushort)c.V0);
            // After the twelfth pass S2 is 0 and the loop ends; otherwise S0 moves to the next
            // 0x34-byte record.
            if (c.S2 == 0)
            {
                a.WriteU16(c.S0 - 0xCu, (ushort)c.V1);
            }
            else
            {
                a.WriteU16(c.S0 - 0xCu, (ushort)c.V1);
                c.S0 = c.S0 + 0x34u;
                goto L0;
            }
            // Sets entity +0x8 to 0x14000 with +0x80 = -0x200 when S4 is nonzero, or to 0xFFFEC000
            // (-0x14000) with +0x80 = 0x200. +0xC is cleared in both cases.
            if (c.S4 == 0)
            {
                c.V0 = 0x10000u;
            }
            else
            {
                c.V0 = 0x10000u;
                c.V0 = c.V0 | 0x4000u;
                a.WriteU32(c.S1 + 0x8u, c.V0);
                c.V0 = 0xFFFFFE00u;
                goto L8;
            }
            c.V0 = 0xFFFE0000u;
            c.V0 = c.V0 | 0xC000u;
            a.WriteU32(c.S1 + 0x8u, c.V0);
            c.V0 = 0x200u;
        L8:
            a.WriteU32(c.S1 + 0x80u, c.V0);
            a.WriteU32(c.S1 + 0xCu, (uint)0x0u);
            goto L6;
        // Step 1 decrements +0x7C first and destroys the entity at 0, so the initial 0x30 allows
        // 47 updates and the 48th call destroys it.
        L2:
            c.V0 = a.ReadU16(c.S1 + 0x7Cu);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S1 + 0x7Cu, (ushort)c.V0);
            c.V0 = c.V0 & 0xFFFFu;
            if (c.V0 != 0) goto L4;
        // Also reached from step 0 when the call returned -1.
        L3:
            c.A0 = c.S1;
            c.RA = 0x80192C00u;
            DestroyEntity_wrp(c, m);
            goto L6;
        L4:
            c.V0 = a.ReadU16(c.S1 + 0x3Cu);
            if (c.V0 == 0)
            {
                c.V1 = 0x2000000u;
            }
            else
            {
                c.V1 = 0x2000000u;
                c.V0 = 0x80070000u;
                c.V0 = a.ReadU32(c.V0 + 0x2F2Cu);
                c.V0 = c.V0 & c.V1;
                if (c.V0 == 0)
                {
                    c.A0 = c.S1;
                }
                else
                {
                    c.A0 = c.S1;
                    // Adds +0x80 to +0x8, calls MoveEntity_wrp, and takes the absolute change in
                    // +0x2. The sign test on the value shifted left 16 reads the difference as
                    // 16-bit.
                    c.V0 = a.ReadU32(c.S1 + 0x8u);
                    c.V1 = a.ReadU32(c.S1 + 0x80u);
                    c.S0 = a.ReadU16(c.S1 + 0x2u);
                    c.V0 = c.V0 + c.V1;
                    a.WriteU32(c.S1 + 0x8u, c.V0);
                    c.RA = 0x80192C48u;
                    MoveEntity_wrp(c, m);
                    c.V0 = a.ReadU16(c.S1 + 0x2u);
                    c.V1 = c.S0 - c.V0;
                    c.V0 = c.V1 << 16;
                    if ((int)c.V0 >= 0)
                    {
                        c.S0 = c.V1;
                    }
                    else
                    {
                        c.S0 = c.V1;
                        c.S0 = 0 - c.V1;
                    }
                    // While +0x7C is 0x11 or more, the distance builds up in +0x7E, with byte
                    // +0x46 = +0x7E >> 1 and byte +0x47 = (+0x7E >> 2) + 8; for example, 40 gives
                    // 20 and 18. Below that, +0x3C is cleared.
                    c.V0 = a.ReadU16(c.S1 + 0x7Cu);
                    c.V0 = (ushort)c.V0 < (ushort)0x11u ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        c.V0 = a.ReadU16(c.S1 + 0x7Eu);
                        c.V0 = c.S0 + c.V0;
                        a.WriteU16(c.S1 + 0x7Eu, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.S1 + 0x7Eu);
                        c.V1 = a.ReadU16(c.S1 + 0x7Eu);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 >> 2;
                        c.V1 = c.V1 + 8u;
                        a.WriteU8(c.S1 + 0x46u, (byte)c.V0);
                        a.WriteU8(c.S1 + 0x47u, (byte)c.V1);
                    }
                    else
                    {
                        a.WriteU16(c.S1 + 0x3Cu, 0x0);
                    }
                    // If byte +0x48 is zero the code goes to L5 and keeps +0x3C. Otherwise, if
                    // 0x80072F76 is 0, it sets that to 1 and 0x80072F78 to 8, then calls a third
                    // fixed-slot pointer with A0 = 0x3C and A1 = 4; a nonzero result doubles
                    // 0x80072F78 to 16.
                    c.V0 = a.ReadU8(c.S1 + 0x48u);
                    if (c.V0 == 0) goto L5;
                    c.V1 = 0x80070000u;
                    c.V1 = c.V1 + 0x2F76u;
                    c.V0 = a.ReadU16(c.V1);
                    if (c.V0 != 0)
                    {
                        c.A0 = (uint)0x3Cu;
                    }
                    else
                    {
                        c.A0 = (uint)0x3Cu;
                        c.V0 = 0x1u;
                        a.WriteU16(c.V1, (ushort)c.V0);
                        c.V1 = 0x80040000u;
                        c.V1 = a.ReadU32(c.V1 - 0x379Cu);
                        c.V0 = 0x8u;
                        c.At = 0x80070000u;
                        a.WriteU16(c.At + 0x2F78u, (ushort)c.V0);
                        c.A1 = 0x4u;
                        c.RA = 0x80192CF8u;
                        Dispatcher.Call(c, m, c.V1);
                        if (c.V0 != 0)
                        {
                            c.V0 = 0x80070000u;
                            c.V0 = a.ReadU16(c.V0 + 0x2F78u);
                            c.V0 = c.V0 << 1;
                            c.At = 0x80070000u;
                            a.WriteU16(c.At + 0x2F78u, (ushort)c.V0);
                        }
                    }
                    // The global word at 0x80072F30 is incremented whether or not 0x80072F76 was
                    // already set, and +0x3C is then cleared.
                    c.V1 = 0x80070000u;
                    c.V1 = c.V1 + 0x2F30u;
                    c.V0 = a.ReadU32(c.V1);
                    c.V0 = c.V0 + 0x1u;
                    a.WriteU32(c.V1, c.V0);
                }
                a.WriteU16(c.S1 + 0x3Cu, 0x0);
            }
        // A2 = 0x8008700C + 0x34 * index, which is field 0x20 of the first record, so field f is
        // at A2 + (f - 0x20).
        L5:
            c.A0 = 0x80080000u;
            c.A0 = c.A0 + 0x700Cu;
            c.V1 = a.ReadU32(c.S1 + 0x64u);
            c.S2 = 0xCu;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.A2 = c.V0 + c.A0;
        // Every call updates all twelve records: words 0x18 and 0x1C gain 0x28 and 0x2C, then
        // words 0x10 and 0x14 gain 0x18 and 0x1C.
        L7:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = a.ReadU16(c.A2 - 0x18u);
            c.V1 = a.ReadU16(c.A2 - 0x16u);
            c.A0 = a.ReadU32(c.A2 + 0x8u);
            c.A1 = a.ReadU32(c.A2 + 0xCu);
            // Halfwords 0x12 and 0x16 lie inside words 0x10 and 0x14. They are loaded from 0x08
            // and 0x0A before the word adds and read back afterwards, so 0x08 and 0x0A take
            // whatever the adds leave there.
            a.WriteU16(c.A2 - 0xEu, (ushort)c.V0);
            c.V0 = a.ReadU32(c.A2 - 0x8u);
            a.WriteU16(c.A2 - 0xAu, (ushort)c.V1);
            c.V1 = a.ReadU32(c.A2 - 0x4u);
            c.V0 = c.V0 + c.A0;
            a.WriteU32(c.A2 - 0x8u, c.V0);
            c.V0 = a.ReadU32(c.A2 - 0x10u);
            c.A0 = a.ReadU32(c.A2 - 0x8u);
            c.V1 = c.V1 + c.A1;
            a.WriteU32(c.A2 - 0x4u, c.V1);
            c.V1 = a.ReadU32(c.A2 - 0xCu);
            c.A1 = a.ReadU32(c.A2 - 0x4u);
            c.V0 = c.V0 + c.A0;
            a.WriteU32(c.A2 - 0x10u, c.V0);
            c.A0 = a.ReadU16(c.A2 - 0xEu);
            c.V0 = a.ReadU16(c.A2 + 0x0u);
            c.V1 = c.V1 + c.A1;
            a.WriteU32(c.A2 - 0xCu, c.V1);
            c.V1 = a.ReadU16(c.A2 - 0xAu);
            // Countdown 0x20 drops by one. At 0, if byte 0x0C is nonzero, 0x0C and 0x0D each drop
            // by one, 0x08 and 0x0A rise by one when the new 0x0C is even, and 0x20 reloads from
            // 0x22; for example, 4 to 3 moves nothing and 3 to 2 moves both.
            c.V0 = c.V0 - 0x1u;
            a.WriteU16(c.A2 + 0x0u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            a.WriteU16(c.A2 - 0x18u, (ushort)c.A0);
            if (c.V0 != 0)
            {
                a.WriteU16(c.A2 - 0x16u, (ushort)c.V1);
            }
            else
            {
                a.WriteU16(c.A2 - 0x16u, (ushort)c.V1);
                c.V0 = a.ReadU8(c.A2 - 0x14u);
                if (c.V0 != 0)
                {
                    c.V0 = a.ReadU8(c.A2 - 0x13u);
                    c.V1 = a.ReadU8(c.A2 - 0x14u);
                    c.V0 = c.V0 - 0x1u;
                    c.V1 = c.V1 + 0xFFu;
                    a.WriteU8(c.A2 - 0x14u, (byte)c.V1);
                    c.V1 = c.V1 & 0x1u;
                    if (c.V1 != 0)
                    {
                        a.WriteU8(c.A2 - 0x13u, (byte)c.V0);
                    }
                    else
                    {
                        a.WriteU8(c.A2 - 0x13u, (byte)c.V0);
                        c.V0 = a.ReadU16(c.A2 - 0x18u);
                        c.V1 = a.ReadU16(c.A2 - 0x16u);
                        c.V0 = c.V0 + 0x1u;
                        c.V1 = c.V1 + 0x1u;
                        a.WriteU16(c.A2 - 0x18u, (ushort)c.V0);
                        a.WriteU16(c.A2 - 0x16u, (ushort)c.V1);
                    }
                    c.V0 = a.ReadU16(c.A2 + 0x2u);
                    a.WriteU16(c.A2 + 0x0u, (ushort)c.V0);
                }
            }
            c.S2 = c.S2 - 0x1u;
            if (c.S2 != 0)
            {
                c.A2 = c.A2 + 0x34u;
                goto L7;
            }
            c.A2 = c.A2 + 0x34u;
            // Common epilogue for every step value.
            L6: ;
            c.RA = a.ReadU32(c.SP + 0x24u);
            c.S4 = a.ReadU32(c.SP + 0x20u);
            c.S3 = a.ReadU32(c.SP + 0x1Cu);
            c.S2 = a.ReadU32(c.SP + 0x18u);
            c.S1 = a.ReadU32(c.SP + 0x14u);
            c.S0 = a.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 0x28u;
        }

        /// <summary>
        /// Picks a 20-byte entry from the table at 0x80181134 using entity halfword +0x30. At step
        /// 0 it copies the entry's fields into the entity, and on every call it animates with the
        /// entry word at +0x10.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityRoomForeground_wrp(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP -= 0x20u;
            a.WriteU32(c.SP + 0x10u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 0x18u, c.RA);
            a.WriteU32(c.SP + 0x14u, c.S1);
            c.V1 = a.ReadU16(c.S0 + 0x30u);
            c.A0 = a.ReadU16(c.S0 + 0x2Cu);
            // V0 = 20 * +0x30, built as (v << 2) + v and then << 2; for example, 3 gives 60
            // (0x3C), so the entry is at 0x80181170.
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80180000u;
            c.V1 = c.V1 + 0x1134u;
            // Only a zero +0x2C runs setup; any other value goes straight to AnimateEntity_wrp
            // with S1 already pointing at the entry.
            if (c.A0 != 0)
            {
                c.S1 = c.V0 + c.V1;
            }
            else
            {
                c.S1 = c.V0 + c.V1;
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x494u;
                c.RA = 0x80192E9Cu;
                InitializeEntity_wrp(c, m);
                // Entry halfwords 0, 2, 4 and 6 go to entity +0x54, +0x24, +0x5A and +0x16, and
                // entry bytes 8 and 0xA go to +0x19 and +0x18.
                c.V0 = a.ReadU16(c.S1 + 0x0u);
                a.WriteU16(c.S0 + 0x54u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1 + 0x2u);
                a.WriteU16(c.S0 + 0x24u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1 + 0x4u);
                a.WriteU16(c.S0 + 0x5Au, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1 + 0x6u);
                a.WriteU16(c.S0 + 0x16u, (ushort)c.V0);
                c.V0 = a.ReadU8(c.S1 + 0x8u);
                a.WriteU8(c.S0 + 0x19u, (byte)c.V0);
                c.V0 = a.ReadU8(c.S1 + 0xAu);
                a.WriteU8(c.S0 + 0x18u, (byte)c.V0);
                // Entry word +0xC replaces entity +0x34 only when nonzero, so a zero keeps what
                // InitializeEntity_wrp set.
                c.V0 = a.ReadU32(c.S1 + 0xCu);
                if (c.V0 != 0)
                {
                    a.WriteU32(c.S0 + 0x34u, c.V0);
                }
                // For +0x30 values of 5 and up, +0x1E becomes 0x800 and bit 4 is ORed into the
                // byte at +0x19 that was just copied.
                c.V0 = a.ReadU16(c.S0 + 0x30u);
                c.V0 = ((ushort)c.V0 < (ushort)0x5u) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.V1 = (uint)0x800u;
                }
                else
                {
                    c.V1 = (uint)0x800u;
                    c.V0 = a.ReadU8(c.S0 + 0x19u);
                    a.WriteU16(c.S0 + 0x1Eu, (ushort)c.V1);
                    c.V0 = c.V0 | 0x4u;
                    a.WriteU8(c.S0 + 0x19u, (byte)c.V0);
                }
            }
            c.A0 = a.ReadU32(c.S1 + 0x10u);
            c.A1 = c.S0;
            c.RA = 0x80192F28u;
            AnimateEntity_wrp(c, m);
            // Restores S1, which held the entry pointer, and S0, which held the entity, along with
            // RA and SP.
            c.RA = a.ReadU32(c.SP + 0x18u);
            c.S1 = a.ReadU32(c.SP + 0x14u);
            c.S0 = a.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 0x20u;
        }
    }
}
