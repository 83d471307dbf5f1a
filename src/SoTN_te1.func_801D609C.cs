/*
 * Four per-frame entity update routines that work on an emulated CPU context. Each takes an entity
 * pointer in A0, saves RA and the callee-saved registers it uses in a stack frame carved from SP,
 * and restores them before returning. Entity fields are reached by fixed byte offsets through
 * PSMemory. The halfword at +44 selects which branch runs, and the halfword at +48 acts as a
 * per-instance parameter. Three of the four routines call TE1_InitializeEntity with a table
 * address in state 0, and later states move the entity through its +8/+12 words or its +2/+6
 * halfwords.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled
{
    public static partial class SoTN_te1
    {
        /// <summary>
        /// Keeps the entity pointer in S2 for the whole call, so S2 is saved first and every field
        /// access is relative to it; S0 and S1 are saved because the distance branch keeps values
        /// in them across its helper calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D609C(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = (c.SP - 32u);
            a.WriteU32(c.SP + 24u, c.S2);
            c.S2 = c.A0;
            a.WriteU32(c.SP + 28u, c.RA);
            a.WriteU32(c.SP + 20u, c.S1);
            a.WriteU32(c.SP + 16u, c.S0);
            // If bit 0x100 of the +52 word is set and the +44 state is below 8, this clears +60,
            // ORs the top two bits into +52 and makes the dispatched call with A0 holding 8; then
            // it continues into the state switch.
            c.V0 = a.ReadU32(c.S2 + 52u);
            c.V0 = (c.V0 & 256u);
            if (c.V0 == 0u) goto LAB1;
            c.V0 = a.ReadU16(c.S2 + 44u);
            c.V0 = ((int)c.V0 < 8) ? 1u : 0u;
            c.A0 = 8u;
            if (c.V0 == 0u) goto LAB1;
            c.V0 = a.ReadU32(c.S2 + 52u);
            c.V1 = 3221225472u;
            a.WriteU16(c.S2 + 60u, (ushort)0);
            c.V0 = (c.V0 | c.V1)&0xFFFFFFFF;
            a.WriteU32(c.S2 + 52u, c.V0);
            c.RA = 2149409012u; // 0x801d60f4
            Dispatcher.Call(c, m, 2149336440u);
        // Dispatches on the +44 state. State 1 goes to the distance branch, 0 to setup, and 8 to
        // the branch that only adds 5120 to +12. Every other value goes straight to the animation
        // and +60 update.
        LAB1:
            c.V1 = a.ReadU16(c.S2 + 44u);
            c.V0 = 1u;
            if (c.V1 == c.V0) goto LAB5;
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            if (c.V0 != 0u) goto LAB10;
            c.V0 = 8u;
            if (c.V1 == c.V0) goto LAB0;
            goto LAB6;
        LAB10:
            if (c.V1 != 0u) goto LAB6;
            goto LAB3;
        LAB3:
            c.A0 = 2149056512u; // 0x80180000
            c.A0 = (c.A0 + 3056u);
            c.RA = 2149409088u; // 0x801d6140
            TE1_InitializeEntity(c, m);
            c.V0 = 2863267840u; // 0xaaaa0000
            c.A0 = a.ReadU16(c.S2 + 48u);
            c.V0 = (c.V0 | 43691u)&0xFFFFFFFF; // 0xaaaaaaab
            // Only HI of the multiply by 0xaaaaaaab is kept, and HI >> 2 is the parameter divided
            // by 6. Six times that quotient is then subtracted, so +80 receives the parameter
            // modulo 6: for parameter 10 the quotient is 1 and 10 - 6 = 4.
            ulong prod1 = (ulong)c.A0 * (ulong)c.V0;
            c.LO = (uint)(prod1);
            c.HI = (uint)(prod1 >> 32);
            c.V1 = 4294967168u; // 0xffffff80
            c.S0 = a.ReadU16(c.S2 + 48u);
            c.V0 = 1u;
            c.V1 = (c.V1 - c.S0)&0xFFFFFFFF;
            a.WriteU16(c.S2 + 18u, (ushort)c.V0);
            c.V0 = a.ReadU8(c.S2 + 25u);
            c.S0 = (c.S0 - 10u)&0xFFFFFFFF;
            a.WriteU8(c.S2 + 108u, (byte)c.V1);
            c.V0 = (c.V0 | 8u)&0xFFFFFFFF;
            a.WriteU8(c.S2 + 25u, (byte)c.V0);
            c.V1 = (c.HI >> 2);
            c.V0 = (c.V1 << 1);
            c.V0 = (c.V0 + c.V1)&0xFFFFFFFF;
            c.V0 = (c.V0 << 1);
            c.A0 = (c.A0 - c.V0)&0xFFFFFFFF;
            // Parameters above 10 overwrite +25 with 3 and set both +26 and +28 to 256 minus six
            // times (parameter - 10), so parameter 12 gives 256 - 12 = 244. Parameters of 10 or
            // less keep the ORed +25 and store only +80.
            if ((int)c.S0 <= 0) goto LAB8;
            a.WriteU16(c.S2 + 80u, (ushort)c.A0);
            c.V0 = (c.S0 << 1);
            c.V0 = (c.V0 + c.S0)&0xFFFFFFFF;
            c.V0 = (c.V0 << 1);
            c.V1 = 256u;
            c.V1 = (c.V1 - c.V0)&0xFFFFFFFF; // ha = 256 - var_v0
            c.V0 = 3u;
            a.WriteU8(c.S2 + 25u, (byte)c.V0);
            a.WriteU16(c.S2 + 28u, (ushort)c.V1);
            a.WriteU16(c.S2 + 26u, (ushort)c.V1);
            goto LAB4;
        LAB8:
            a.WriteU16(c.S2 + 80u, (ushort)c.A0);
        LAB4:
            c.V1 = a.ReadU16(c.S2 + 48u);
            c.V0 = 4u;
            if (c.V1 == c.V0) goto LAB11;
            c.V0 = 12u;
            goto LAB12;
        LAB11:
            c.V0 = 12u;
            c.V0 = 17u;
            a.WriteU16(c.S2 + 86u, (ushort)c.V0);
            c.V1 = a.ReadU16(c.S2 + 48u);
            c.V0 = 12u;
        LAB12:
            if (c.V1 == c.V0) goto LAB13;
            c.V0 = 18u;
            goto LAB6;
        LAB13:
            c.V0 = 18u;
            a.WriteU16(c.S2 + 86u, (ushort)c.V0);
            goto LAB6;
        LAB5:
            c.RA = 2149409268u; // 0x801d61f4
            func_801C3A98(c, m);
            c.S1 = (uint)(short)a.ReadU16(c.S2 - 186u);
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 2u);
            c.S1 = (c.S1 - c.V0)&0xFFFFFFFF;
            // Each square is a signed product with only its low 32 bits kept, and dx² + dy² is
            // passed to SquareRoot0 in A0. With dx 30 and dy 40 the argument is 2500.
            long signedProd_t8t9 = (long)(int)c.S1 * (long)(int)c.S1;
            c.LO = (uint)(signedProd_t8t9);
            c.HI = (uint)(signedProd_t8t9 >> 32);
            c.S0 = (uint)(short)a.ReadU16(c.S2 - 182u);
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 6u);
            c.V1 = c.LO;
            c.S0 = (c.S0 - c.V0)&0xFFFFFFFF;
            long signProd_ta0a1 = (long)(int)c.S0*(long)(int)c.S0;
            c.LO = (uint)(signProd_ta0a1);
            c.HI = (uint)(signProd_ta0a1 >> 32);
            c.A0 = c.LO;
            c.A0 = (c.V1 + c.A0)&0xFFFFFFFF;
            c.RA = 2149409324u; // 0x801d622c
            SoTN_main.SquareRoot0(c, m);
            c.A0 = c.S0;
            c.A1 = c.S1;
            // S1 becomes three times the SquareRoot0 result. ratan2 receives dy in A0 and dx in
            // A1, and its result is sign-extended from 16 bits before it is used as the angle.
            c.S1 = (c.V0 << 1);
            c.S1 = (c.S1 + c.V0)&0xFFFFFFFF;
            c.RA = 2149409344u; // 0x801d6240
            SoTN_main.ratan2(c, m);
            c.S0 = (c.V0 << 16);
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 2149409360u; // 0x801d6250
            SoTN_main.rcos(c, m);
            // +8 gets S1 times rcos(angle) and +12 gets S1 times rsin(angle), low 32 bits only.
            // The angle is copied into A0 before S0 is reused for the cosine product, so rsin
            // still receives it.
            long signProd_t8t9_2 = (long)(int)c.S1 * (long)(int)c.V0;
            c.LO = (uint)(signProd_t8t9_2);
            c.HI = (uint)(signProd_t8t9_2 >> 32);
            c.A0 = c.S0;
            c.V0 = c.LO;
            c.S0 = c.V0;
            a.WriteU32(c.S2 + 8u, c.S0);
            c.RA = 2149409384u; // 0x801d6268
            SoTN_main.rsin(c, m);
            long signProd_t8t9_3 = (long)(int)c.S1 * (long)(int)c.V0;
            c.LO = (uint)(signProd_t8t9_3);
            c.HI = (uint)(signProd_t8t9_3 >> 32);
            c.V0 = c.LO;
            // +20 becomes 1 only when the cosine product is positive; zero or negative gives 0.
            if ((int)c.S0 <= 0) goto LAB14;
            a.WriteU32(c.S2 + 12u, c.V0);
            c.V0 = 1u;
            a.WriteU16(c.S2 + 20u, (ushort)c.V0);
            goto LAB6;
        LAB14:
            a.WriteU32(c.S2 + 12u, c.V0);
            a.WriteU16(c.S2 + 20u, (ushort)0u);
            goto LAB6;
        LAB0:
            c.RA = 2149409428u; // 0x801d6294
            func_801C3A98(c, m);
            c.V0 = a.ReadU32(c.S2 + 12u);
            c.V0 = (c.V0 + 5120u)&0xFFFFFFFF;
            a.WriteU32(c.S2 + 12u, c.V0);
            goto LAB15;
        LAB6:
            c.V1 = a.ReadU16(c.S2 + 48u);
            c.V0 = 4u;
            if (c.V1 == c.V0) goto LAB16;
            c.V0 = 12u;
            if (c.V1 == c.V0) goto LAB18;
            c.A0 = 2149056512u; // 0x80180000
            c.A0 = (c.A0 + 10692u);
            c.A1 = c.S2;
            c.RA = 2149409488u; // 0x801d62d0
            TE1_AnimateEntity(c, m);
            goto LAB18;
        LAB16:
            c.V0 = 12u;
        LAB18:
            c.V1 = a.ReadU16(c.S2 + 48u);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14252u);
            c.S0 = (c.V1 & 3u);
            c.V0 = (c.V0 & 3u);
            if (c.V0 == c.S0) goto LAB21;
            c.V0 = 3u;
            goto LAB20;
        LAB21:
            c.V0 = 3u;
            a.WriteU16(c.S2 + 60u, (ushort)c.V0);
            goto LAB19;
        LAB20:
            a.WriteU16(c.S2 + 60u, (ushort)0);
        LAB19:
            c.V0 = a.ReadU8(c.S2 + 134u);
            if (c.V0 == 0u) goto LAB15;
            a.WriteU16(c.S2 + 60u, (ushort)0);
        // Epilogue shared by every path of func_801D609C: restores RA and S0-S2 and releases the
        // 32-byte frame.
        LAB15:
            c.RA = a.ReadU32(c.SP + 28u);
            c.S2 = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = (c.SP + 32u);
            return;
        }

        /// <summary>
        /// In state 0, initializes from the table at 0x80180000 + 3068 and offsets the +8/+12 words
        /// by a 12-byte record chosen by the +48 parameter. Every call then runs func_801C3A98 and
        /// updates +12 and +30, and +44 is not advanced here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D6328(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // 0x801D6328
            c.SP = (c.SP - 24u)&0xFFFFFFFF;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20u, c.RA);
            c.V0 = a.ReadU16(c.S0 + 44u);
            if (c.V0 != 0u) goto LAB0;
            c.A0 = 2149056512u; // 0x80180000
            c.A0 = (c.A0 + 3068u);
            c.RA = 2149409624u; // 0x801d6358
            TE1_InitializeEntity(c, m);
            // +86 gets parameter + 8, +36 grows by the parameter, and +60 is cleared.
            c.V1 = a.ReadU16(c.S0 + 48u);
            c.V0 = 4u;
            a.WriteU8(c.S0 + 25u, (byte)c.V0);
            c.V0 = a.ReadU16(c.S0 + 36u);
            c.A0 = a.ReadU16(c.S0 + 48u);
            c.V1 = (c.V1 + 8u)&0xFFFFFFFF;
            a.WriteU16(c.S0 + 86u, (ushort)c.V1);
            c.V1 = a.ReadU16(c.S0 + 48u);
            a.WriteU16(c.S0 + 60u, (ushort)0);
            c.V0 = (c.V0 + c.V1)&0xFFFFFFFF;
            a.WriteU16(c.S0 + 36u, (ushort)c.V0);
            // A1 points at the record at parameter*12 in the table at 0x80180000 + 10732. The
            // multiply is done as (p*2 + p) << 2, so parameter 2 selects offset 24.
            c.V0 = (c.A0 << 1);
            c.V0 = (c.V0 + c.A0)&0xFFFFFFFF;
            c.V0 = (c.V0 << 2);
            c.V1 = 2149056512u; // 0x80180000
            c.V1 = (c.V1 + 10732u)&0xFFFFFFFF;
            c.A0 = a.ReadU16(c.S0 + 20u);
            c.A1 = (c.V0 + c.V1)&0xFFFFFFFF;
            // The record's first word is added to +8 when +20 is nonzero and subtracted when +20
            // is zero; its second word is always added to +12.
            if (c.A0 == 0u) goto LAB1;
            c.V0 = a.ReadU32(c.S0 + 8u);
            c.V1 = a.ReadU32(c.A1);
            c.V0 = (c.V0 + c.V1)&0xFFFFFFFF;
            goto LAB2;
        LAB1:
            c.V0 = a.ReadU32(c.S0 + 8u); 
            c.V1 = a.ReadU32(c.A1);
            c.V0 = (c.V0 - c.V1)&0xFFFFFFFF;
        LAB2:
            a.WriteU32(c.S0 + 8u, c.V0);
            c.V0 = a.ReadU32(c.S0 + 12u);
            c.V1 = a.ReadU32(c.A1 + 4u);
            c.V0 = (c.V0 + c.V1)&0xFFFFFFFF;
            a.WriteU32(c.S0 + 12u, c.V0);
        LAB0:
            c.RA = 2149409768u; // 0x801d63e8
            func_801C3A98(c, m);
            // Every call adds 6144 to +12 after func_801C3A98 runs, in every state.
            c.V0 = a.ReadU32(c.S0 + 12u);
            c.V1 = a.ReadU16(c.S0 + 48u);
            c.V0 = (c.V0 + 6144u)&0xFFFFFFFF; // 0x1800
            a.WriteU32(c.S0 + 12u, c.V0);
            // The halfword added to +30 is at offset 10740, which is byte 8 of the same 12-byte
            // record used in state 0 (10732 + 8).
            c.V0 = (c.V1 << 1);
            c.V0 = (c.V0 + c.V1)&0xFFFFFFFF;
            c.V0 = (c.V0 << 2);
            c.V1 = a.ReadU16(c.S0 + 30u);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU16(c.At + 10740u);
            c.V1 = (c.V1 + c.V0)&0xFFFFFFFF;
            a.WriteU16(c.S0 + 30u, (ushort)c.V1);
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = (c.SP + 24u);
        }

        /// <summary>
        /// With bit 0x100 of +52 set, spawns up to two entities and then destroys itself. Otherwise
        /// it runs a two-state routine that follows the record 4700 bytes below it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D6434(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = (c.SP - 48u)&0xFFFFFFFF;
            a.WriteU32(c.SP + 24u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 40u, c.RA);
            a.WriteU32(c.SP + 36u, c.S3);
            a.WriteU32(c.SP + 32u, c.S2);
            a.WriteU32(c.SP + 28u, c.S1);
            c.V0 = a.ReadU32(c.S0 + 52u);
            c.V0 = (c.V0 & 256u);
            if (c.V0 == 0u) goto LAB0;
            // S2 and S3 hold the address range passed to both TE1_AllocEntity calls; being
            // callee-saved, they keep their values across the calls in between. A zero return
            // skips that spawn.
            c.S2 = 2148007936u;
            c.S2 = (c.S2 - 11512u);
            c.A0 = c.S2;
            c.S3 = (c.S2 + 6016u);
            c.A1 = c.S3;
            c.RA = 2149409916u; // 0x801d647c
            TE1_AllocEntity(c, m); // AllocEntity
            c.S1 = c.V0;
            if (c.S1 == 0u) goto LAB1;
            // The first spawn passes 2 in A0 with this entity as the source and sets the new
            // entity's +48 to 1. The second passes 73 and also copies this entity's +20 into the
            // new one.
            c.A0 = 2u;
            c.A1 = c.S0;
            c.A2 = c.S1;
            c.RA = 2149409940u; // 0x801d6494
            TE1_CreateEntityFromEntity(c, m); // CreateEntityFromEntity
            c.V0 = 1u;
            a.WriteU16(c.S1 + 48u, (ushort)c.V0);
        LAB1:
            c.A0 = c.S2;
            c.A1 = c.S3;
            c.RA = 2149409960u; // 0x801d64a8
            TE1_AllocEntity(c, m); // AllocEntity
            c.S1 = c.V0;
            if (c.S1 == 0u) goto LAB2;
            c.A0 = 73u;
            c.A1 = c.S0;
            c.A2 = c.S1;
            c.RA = 2149409984u; // 0x801d64c0
            TE1_CreateEntityFromEntity(c, m); // CreateEntityFromEntity
            c.V1 = a.ReadU16(c.S0 + 20u);
            c.V0 = 1u;
            a.WriteU16(c.S1 + 48u, (ushort)c.V0);
            a.WriteU16(c.S1 + 20u, (ushort)c.V1);
        LAB2:
            c.V0 = 1u;
            a.WriteU8(c.S0 - 4566u, (byte)c.V0);
            c.A0 = c.S0;
            c.RA = 2149410016u; // 0x801d64e0
            TE1_DestroyEntity(c, m); // DestroyEntity
            goto LAB3;
        LAB0:
            c.V1 = a.ReadU16(c.S0 + 44u);
            c.V0 = 1u;
            if (c.V1 == 0u) goto LAB4;
            if (c.V1 == c.V0) goto LAB5;
            c.S1 = (c.S0 - 4700u);
            goto LAB3;
        LAB4:
            c.A0 = 2149056512u; // 0x80180000
            c.A0 = (c.A0 + 3080u);
            c.RA = 2149410072u; // 0x801d6518
            TE1_InitializeEntity(c, m);
            // State 0, after TE1_InitializeEntity: sets +86 to 13, +16 to 5, +18 to 0xFFFE (-2 as
            // a signed halfword) and +25 to 4, without advancing +44.
            c.V0 = 13u;
            a.WriteU16(c.S0 + 86u, (ushort)c.V0);
            c.V0 = 5u;
            a.WriteU16(c.S0 + 16u, (ushort)c.V0);
            c.V0 = 4294967294u;
            a.WriteU16(c.S0 + 18u, (ushort)c.V0);
            c.V0 = 4u;
            a.WriteU8(c.S0 + 25u, (byte)c.V0);
            goto LAB3;
        LAB5:
            c.S1 = (c.S0 - 4700u);
            c.V0 = a.ReadU16(c.S0 - 4680u);
            a.WriteU16(c.S0 + 20u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 - 4698u);
            a.WriteU16(c.S0 + 2u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 6u);
            c.V0 = (c.V0 - 10u)&0xFFFFFFFF;
            a.WriteU16(c.S0 + 6u, (ushort)c.V0);
            // +36 is the record's +36 plus 1 when the record's +86 equals 14, and minus 1
            // otherwise.
            c.V1 = (uint)(short)a.ReadU16(c.S1 + 86u);
            c.V0 = 14u;
            if (c.V1 != c.V0) goto LAB9;
            c.V0 = a.ReadU16(c.S1 + 36u);
            c.V0 = (c.V0 + 1u)&0xFFFFFFFF;
            goto LAB8;
        LAB9:
            c.V0 = a.ReadU16(c.S1 + 36u);
            c.V0 = (c.V0 - 1u)&0xFFFFFFFF;
        LAB8:
            a.WriteU16(c.S0 + 36u, (ushort)c.V0);
            // While the record's +12 word is positive, +86 is set to 13 and +30 drops by 24 per
            // call until it falls below -575: from 0 it reaches -576 after 24 calls and stays
            // there. A zero or negative +12 clears both +30 and +86.
            c.V0 = a.ReadU32(c.S1 + 12u);
            if ((int)c.V0 <= 0) goto LAB10;
            c.V0 = 13u;
            c.V1 = (uint)(short)a.ReadU16(c.S0 + 30u);
            a.WriteU16(c.S0 + 86u, (ushort)c.V0);
            c.V0 = c.V1;
            c.V1 = ((int)c.V1 < -575) ? 1u : 0u;
            c.V0 = (c.V0 - 24u)&0xFFFFFFFF;
            if (c.V1 != 0u) goto LAB3;
            a.WriteU16(c.S0 + 30u, (ushort)c.V0);
            goto LAB3;
        LAB10:
            c.V0 = 13u;
            a.WriteU16(c.S0 + 30u, (ushort)0u);
            a.WriteU16(c.S0 + 86u, (ushort)0);
        LAB3:
            c.RA = a.ReadU32(c.SP + 40u);
            c.S3 = a.ReadU32(c.SP + 36u);
            c.S2 = a.ReadU32(c.SP + 32u);
            c.S1 = a.ReadU32(c.SP + 28u);
            c.S0 = a.ReadU32(c.SP + 24u);
            c.SP = (c.SP + 48u);
            return;
        }

        /// <summary>
        /// States 0 and 1 write fixed values to a set of fields, call the function whose address is
        /// stored at 0x80040000 - 14592 with this entity in A0, and advance +44. State 2 follows
        /// entries of a table of 188-byte records whose base is in +124.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D65E8(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = (c.SP - 24u)&0xFFFFFFFF;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20u, c.RA);
            c.V1 = a.ReadU16(c.S0 + 44u);
            if ((int)c.V1 < 0) goto LAB3;
            // States 0 and 1 both run the setup, state 2 follows the table, and any other state
            // goes to the epilogue.
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            if (c.V0 != 0u) goto LAB1;
            c.V0 = 2u;
            c.V0 = 2u;
            if (c.V1 == c.V0) goto LAB2;
            goto LAB3;
        LAB1:
            c.V0 = 2u;
            a.WriteU16(c.S0 + 60u, (ushort)c.V0);
            c.V0 = 48u;
            a.WriteU16(c.S0 + 64u, (ushort)c.V0);
            c.V0 = 32768u;
            a.WriteU16(c.S0 + 66u, (ushort)c.V0);
            c.V0 = 8u;
            a.WriteU8(c.S0 + 70u, (byte)c.V0);
            a.WriteU8(c.S0 + 71u, (byte)c.V0);
            c.V0 = 16u;
            a.WriteU8(c.S0 + 73u, (byte)c.V0);
            c.V0 = 4u;
            a.WriteU16(c.S0 + 88u, (ushort)c.V0);
            c.V0 = 1u;
            a.WriteU16(c.S0 + 106u, (ushort)c.V0);
            // The +52 word is replaced outright with 0x0C000000 before the indirect call, not
            // ORed.
            c.V0 = 201326592u;
            a.WriteU16(c.S0 + 178u, (ushort)0u);
            a.WriteU32(c.S0 + 52u, c.V0);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14592u);
            c.A0 = c.S0;
            c.RA = 2149410428u; // 0x801d667c
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU16(c.S0 + 44u);
            c.V0 = (c.V0 + 1u)&0xFFFFFFFF;
            a.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto LAB3;
        LAB2:
            c.A0 = a.ReadU32(c.S0 + 124u);
            c.V0 = a.ReadU8(c.S0 + 133u);
            c.V1 = a.ReadU8(c.S0 + 133u);
            c.V0 = (c.V0 + 2u)&0xFFFFFFFF;
            a.WriteU8(c.S0 + 133u, (byte)c.V0);
            c.V0 = (c.V1 << 1);
            c.V0 = (c.V0 + c.V1)&0xFFFFFFFF;
            c.V0 = (c.V0 << 4);
            c.V0 = (c.V0 - c.V1)&0xFFFFFFFF;
            c.V0 = (c.V0 << 2);
            // Once the advanced index reaches 25 or more it is reset to 0, but this call still
            // uses the old index. Starting from 0, the indices used are 0, 2, ..., 24, then 0
            // again.
            c.V1 = a.ReadU8(c.S0 + 133u);
            c.V1 = (c.V1 < 25u) ? 1u : 0u;
            if (c.V1 != 0u) goto LAB4;
            c.A0 = (c.A0 + c.V0)&0xFFFFFFFF;
            a.WriteU8(c.S0 + 133u, (byte)0u);
            goto LAB5;
        LAB4:
            c.A0 = (c.A0 + c.V0)&0xFFFFFFFF;
        LAB5:
            c.V0 = a.ReadU16(c.A0 + 2u);
            a.WriteU16(c.S0 + 2u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.A0 + 6u);
            a.WriteU16(c.S0 + 6u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.A0 + 38u);
            c.V0 = (c.V0 - 71u)&0xFFFFFFFF;
            c.V0 = (c.V0 < 2u) ? 1u : 0u;
            if (c.V0 != 0u) goto LAB3;
            c.A0 = c.S0;
            c.RA = 2149410568u; // 0x801d6708
            TE1_DestroyEntity(c, m); // DestroyEntity
        LAB3:
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = (c.SP + 24u);
            return;
        }
    } // class
} // namespace
