/*
 * Three per-frame entity updates that work on an emulated register set (CpuContext) and memory
 * (PSMemory). Each takes the entity pointer in A0, saves registers in a small stack frame, and
 * ends by either leaving the entity alive or passing it to DestroyEntity_rcen. All three first
 * test bit 4 of the same global word and destroy the entity when it is set. func_8019C4EC and
 * func_8019C610 set fixed fields on any frame where the halfword at +44 is zero, then move the
 * entity along the angle at +130 and keep it only while RCEN_AnimateEntity returns nonzero.
 * func_8019C7B8 drives a linked list of 52-byte entries as a step machine that bends segments
 * toward the entity at +160 and can spawn more entities.
 */
namespace Recompiled
{
    using ZalriVel.Runtime;
    using static ZalriVel.Runtime.Dispatch.Dispatcher;
    using static ZalriVel.Runtime.Interrupts;

    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Memory;
    using System.Runtime.CompilerServices;
    public static partial class SoTN_rcen
    {
        /// <summary>
        /// Moves the entity from its owner (+156) along the signed angle at +130. The speed word at
        /// +8 grows by 65536 every frame, and the setup block runs on any frame where the halfword
        /// at +44 is zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019C4EC(CpuContext c, IMemory m)
        {
            PSMemory am = (PSMemory)m;
            c.V0 = 2149056512u;
            c.V0 = am.ReadU32(c.V0 + 1676u);
            // Reserves 32 bytes of emulated stack for S0 (+16), S1 (+20) and RA (+24), which
            // label_3 restores before returning.
            c.SP = c.SP - 32u;
            am.WriteU32(c.SP + 20u, c.S1);
            // S1 keeps the entity pointer for the whole method because A0 is reused as an argument
            // for each call.
            c.S1 = c.A0;
            am.WriteU32(c.SP + 24u, c.RA);
            c.V0 = c.V0 & 4u;
            // When bit 4 is set, label_1 still stores S0 so that the shared epilogue reads back
            // the same value before the entity is destroyed.
            if (c.V0 != 0u) goto label_1;
            am.WriteU32(c.SP + 16u, c.S0);
            c.V0 = am.ReadU16(c.S1 + 44u);
            c.V1 = 65536u;
            if (c.V0 != 0u) goto label_2;
            // Setup calls 2149205396 with 2149056512 + 1416 in A0. It then writes 743 to +22, 4 to
            // +25 and 48 to +24, sets the speed word at +8 to 0 and sets +30 to the angle plus
            // 1024.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1416u;
            c.RA = 2149172528u;
            Call(c, m, 2149205396u);
            c.V0 = 743u;
            am.WriteU16(c.S1 + 22u, (ushort)c.V0);
            c.V0 = 4u;
            am.WriteU8(c.S1 + 25u, (byte)c.V0);
            c.V0 = am.ReadU16(c.S1 + 130u);
            c.V1 = 48u;
            am.WriteU32(c.S1 + 8u, 0u);
            am.WriteU8(c.S1 + 24u, (byte)c.V1);
            c.V0 = c.V0 + 1024u;
            am.WriteU16(c.S1 + 30u, (ushort)c.V0);
            // V1 is reloaded with the per-frame increment because setup left 48 in it.
            c.V1 = 65536u;
         label_2:
            c.V0 = am.ReadU32(c.S1 + 8u);
            c.A0 = am.ReadU32(c.S1 + 156u);
            c.S0 = am.ReadU16(c.S1 + 130u);
            // After the first frame +8 holds 65536, which shifted right by 12 gives the factor 16
            // used below; after the second frame it holds 131072, giving 32.
            c.V0 = c.V0 + c.V1;
            c.S0 = c.S0 << 16;
            am.WriteU32(c.S1 + 8u, c.V0);
            // The owner's halfwords at +2 and +6 are copied in before the words at +0 and +4
            // receive this frame's step.
            c.V0 = am.ReadU16(c.A0 + 2u);
            // Sign-extends the 16-bit angle so rcos and rsin get a signed argument; S0 keeps it
            // across both calls.
            c.S0 = (uint)((int)c.S0 >> 16);
            am.WriteU16(c.S1 + 2u, (ushort)c.V0);
            c.V0 = am.ReadU16(c.A0 + 6u);
            c.A0 = c.S0;
            am.WriteU16(c.S1 + 6u, (ushort)c.V0);
            c.RA = 2149172624u;
            SoTN_main.rcos(c, m);
            c.V1 = am.ReadU32(c.S1 + 8u);
            c.V1 = (uint)((int)c.V1 >> 12);
            // The x step is the signed product of speed>>12 and the cosine, and only its low 32
            // bits (LO) are added to the word at +0.
            long tmp = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)tmp;
            c.HI = (uint)(tmp >> 32);
            c.A0 = c.S0;
            c.V1 = am.ReadU32(c.S1);
            c.V0 = c.LO;
            c.V0 = c.V0 + c.V1;
            am.WriteU32(c.S1 + 0u, c.V0);
            c.RA = 2149172664u;
            SoTN_main.rsin(c, m);
            c.V1 = am.ReadU32(c.S1 + 8u);
            c.V1 = (uint)((int)c.V1 >> 12);
            // The same product with the sine advances the word at +4.
            long tmp1 = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)tmp1;
            c.HI = (uint)(tmp1 >> 32);
            // RCEN_AnimateEntity gets 2149056512 + 2192 in A0 and the entity in A1. A zero return
            // falls through to DestroyEntity_rcen, and a nonzero return skips it.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2192u;
            c.A1 = c.S1;
            c.V1 = am.ReadU32(c.S1 + 4u);
            c.V0 = c.LO;
            c.V0 = c.V0 + c.V1;
            am.WriteU32(c.S1 + 4u, c.V0);
            c.RA = 2149172712u;
            RCEN_AnimateEntity(c, m);
            c.A0 = c.S1;
            if (c.V0 != 0u) goto label_3;
         label_4:
            c.RA = 2149172728u;
            DestroyEntity_rcen(c, m);
         label_3:
            c.RA = am.ReadU32(c.SP + 24u);
            c.S1 = am.ReadU32(c.SP + 20u);
            c.S0 = am.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
            return;
         label_1:
            am.WriteU32(c.SP + 16u, c.S0);
            goto label_4;
        }

        /// <summary>
        /// Moves the entity along the angle at +130 using a velocity pair at +8/+12. The pair
        /// starts at 48 times the cosine and sine of that angle and gains a quarter of them every
        /// frame. The entity may spawn a copy with a lower count, and it lives while the byte at
        /// +108, lowered by 2 each frame, stays nonzero and the animation keeps running.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019C610(CpuContext c, IMemory m)
        {
            PSMemory am = (PSMemory)m;
            c.V0 = 2149056512u;
            c.V0 = am.ReadU32(c.V0 + 1676u);
            c.SP = c.SP - 32u;
            am.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            am.WriteU32(c.SP + 24u, c.RA);
            c.V0 = c.V0 & 4u;
            if (c.V0 != 0u) goto label_1;
            am.WriteU32(c.SP + 16u, c.S0);
            c.V0 = am.ReadU16(c.S1 + 44u);
            if (c.V0 != 0u) goto label_2;
            // Setup makes the same call as the other setup, with 2149056512 + 1416. It then writes
            // 740 to +22 and 12 to +25, and sets +30 to the angle plus 1024.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1416u;
            c.RA = 2149172820u;
            Call(c, m, 2149205396u);
            c.S0 = (uint)(short)am.ReadU16(c.S1 + 130u);
            c.V0 = 740u;
            am.WriteU16(c.S1 + 22u, (ushort)c.V0);
            c.V0 = 12u;
            am.WriteU8(c.S1 + 25u, (byte)c.V0);
            c.V0 = am.ReadU16(c.S1 + 130u);
            c.A0 = c.S0;
            c.V0 = c.V0 + 1024u;
            am.WriteU16(c.S1 + 30u, (ushort)c.V0);
            c.RA = 2149172860u;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            // (3·cos << 16) >> 12 equals 48·cos while 3·cos fits in 16 signed bits. For example, a
            // cosine of 4096 gives 196608 at +8.
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 12);
            am.WriteU32(c.S1 + 8u, c.V1);
            c.RA = 2149172888u;
            SoTN_main.rsin(c, m);
            // The sine gets the same ×48 scaling into +12.
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 12);
            c.V0 = 48u;
            am.WriteU32(c.S1 + 12u, c.V1);
            am.WriteU8(c.S1 + 24u, (byte)c.V0);
         label_2:
            c.RA = 2149172924u;
            // func_801A3C38 runs every frame, before the velocity update.
            func_801A3C38(c, m);
            c.S0 = (uint)(short)am.ReadU16(c.S1 + 130u);
            c.A0 = c.S0;
            c.RA = 2149172936u;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            // (cos << 10) >> 12 is the cosine divided by 4 and rounded down, so a cosine of -4096
            // adds -1024 to +8.
            c.V0 = c.V0 << 10;
            c.V1 = am.ReadU32(c.S1 + 8u);
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V0 = c.V0 + c.V1;
            am.WriteU32(c.S1 + 8u, c.V0);
            c.RA = 2149172964u;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 << 10;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V1 = am.ReadU32(c.S1 + 12u);
            c.A0 = am.ReadU16(c.S1 + 48u);
            c.V0 = c.V0 + c.V1;
            am.WriteU32(c.S1 + 12u, c.V0);
            // A copy is made only when the count at +48 is nonzero and the word at +80 equals 7.
            if (c.A0 == 0u) goto label_3;
            c.V1 = am.ReadU32(c.S1 + 80u);
            c.V0 = 7u;
            if (c.V1 != c.V0) goto label_3;
            // RCEN_AllocEntity gets 2148007936 - 31208 in A0 and a value 15040 higher in A1. A
            // zero result skips spawning.
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 31208u;
            c.A1 = c.A0 + 15040u;
            c.RA = 2149173024u;
            RCEN_AllocEntity(c, m);
            c.S0 = c.V0;
            // The child is built by RCEN_CreateEntityFromEntity with 28, this entity and the new
            // one. It then copies +36 and +130 and gets +48 one lower, so a count of 3 allows at
            // most three further generations.
            c.A0 = 28u;
            if (c.S0 == 0u) goto label_4;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 2149173048u;
            RCEN_CreateEntityFromEntity(c, m);
            c.V0 = am.ReadU16(c.S1 + 36u);
            am.WriteU16(c.S0 + 36u, (ushort)c.V0);
            c.V0 = am.ReadU16(c.S1 + 48u);
            c.V0 = c.V0 - 1u;
            am.WriteU16(c.S0 + 48u, (ushort)c.V0);
            c.V0 = am.ReadU16(c.S1 + 130u);
            am.WriteU16(c.S0 + 130u, (ushort)c.V0);
         label_4:
         label_3:
            c.V0 = am.ReadU8(c.S1 + 108u);
            // Adding 254 to the byte subtracts 2 modulo 256. A start of 16 reaches 0 and is
            // destroyed on the eighth frame, while an odd start never reaches 0 this way.
            c.V0 = c.V0 + 254u;
            am.WriteU8(c.S1 + 108u, (byte)c.V0);
            c.V0 = am.ReadU8(c.S1 + 108u);
            c.A0 = c.S1;
            if (c.V0 == 0u) goto label_8;
            // Animation uses 2149056512 + 2164 in A0, and a zero return also destroys the entity.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2164u;
            c.A1 = c.S1;
            c.RA = 2149173136u;
            RCEN_AnimateEntity(c, m);
            c.A0 = c.S1;
            if (c.V0 != 0u) goto label_7;
         label_8:
            c.RA = 2149173152u;
            DestroyEntity_rcen(c, m);
         label_7:
            c.RA = am.ReadU32(c.SP + 24u);
            c.S1 = am.ReadU32(c.SP + 20u);
            c.S0 = am.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
            return;
         label_1:
            am.WriteU32(c.SP + 16u, c.S0);
            goto label_8;
        }

        /// <summary>
        /// Per-frame update for a chain drawn as a linked list of 52-byte entries, with the first
        /// entry at +124. It lives only while its owner (+156) holds 26 at +38 and step 4. Step 0
        /// gets and styles the entries. Step 1 puts the first entry's points at the object's
        /// position (its +22 instead drops 16 from its own value each run, as in the other copies),
        /// rolls a heading and lays every segment toward the object at +160. Step 3 sets each
        /// entry's +50 to 8. Steps 1 and 3 leave the step at 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019C7B8(CpuContext c, IMemory m)
        {
            PSMemory am = (PSMemory)m;
            c.V0 = 2149056512u;
            c.V0 = am.ReadU32(c.V0 + 1676u);
            // Saves S0–S5 and RA in a 48-byte frame. Every exit, including the destroy paths,
            // returns through label_2 to restore them.
            c.SP = c.SP - 48u;
            am.WriteU32(c.SP + 32u, c.S4);
            c.S4 = c.A0;
            am.WriteU32(c.SP + 40u, c.RA);
            am.WriteU32(c.SP + 36u, c.S5);
            am.WriteU32(c.SP + 28u, c.S3);
            am.WriteU32(c.SP + 24u, c.S2);
            am.WriteU32(c.SP + 20u, c.S1);
            c.V0 = c.V0 & 4u;
            am.WriteU32(c.SP + 16u, c.S0);
            if (c.V0 == 0u) goto label_1;
            c.RA = 2149173236u;
            DestroyEntity_rcen(c, m);
            goto label_2;
         label_1:
            c.S0 = am.ReadU32(c.S4 + 156u);
            c.V0 = am.ReadU16(c.S0 + 2u);
            am.WriteU16(c.S4 + 2u, (ushort)c.V0);
            c.V0 = am.ReadU16(c.S0 + 6u);
            am.WriteU16(c.S4 + 6u, (ushort)c.V0);
            c.V1 = am.ReadU16(c.S0 + 38u);
            c.V0 = 26u;
            if (c.V1 != c.V0)
            {
                c.V0 = 4u;
                goto label_3;
            }
            c.V0 = 4u;
            c.V1 = am.ReadU16(c.S0 + 44u);
            if (c.V1 != c.V0)
            {
                c.V0 = 1u;
                goto label_3;
            }
            c.V0 = 1u;
            // Dispatch on this entity's step at +44. Step 0 initializes, 1 re-lays the chain, 2
            // continues from the entry at +128, and 3 marks every entry; any other value returns
            // unchanged.
            c.V1 = am.ReadU16(c.S4 + 44u);
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                goto label_4;
            }
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u) goto label_6b;
            c.V0 = 2u;
            if (c.V1 == c.V0)
            {
                c.V0 = 3u;
                goto label_7;
            }
            c.V0 = 3u;
            if (c.V1 != c.V0) goto label_2;
            goto label_8;
         label_6b:
            if (c.V1 != 0u) goto label_2;
            // Initialization calls 2149205396 with 2149056512 + 1320. It then calls a routine
            // whose address is read from a global word, passing 4 and 20. The sign-extended 16-bit
            // result is used as an entry index, and -1 destroys the entity.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1320u;
            c.RA = 2149173392u;
            Call(c, m, 2149205396u);
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = am.ReadU32(c.V0 - 14408u);
            c.A1 = 20u;
            c.RA = 2149173416u;
            Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            if (c.A0 != c.V0)
            {
                c.V0 = c.A0 << 1;
                goto label_10;
            }
            c.V0 = c.A0 << 1;
         label_3:
            c.A0 = c.S4;
            c.RA = 2149173444u;
            DestroyEntity_rcen(c, m);
            goto label_2;
         label_10:
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S1 = c.V0 + c.V1;
            c.A3 = 0u;
            c.V0 = am.ReadU32(c.S4 + 52u);
            c.V1 = 8388608u;
            // The index goes to +100, and the entry address goes to both +124 (head) and +128
            // (current). Bit 23 (8388608) is set in the word at +52.
            am.WriteU32(c.S4 + 100u, c.A0);
            am.WriteU32(c.S4 + 124u, c.S1);
            am.WriteU32(c.S4 + 128u, c.S1);
            c.V0 = c.V0 | c.V1;
            am.WriteU32(c.S4 + 52u, c.V0);
            if (c.S1 == 0u) goto label_4;
            c.T4 = 26u;
            c.T3 = 404u;
            c.T2 = 208u;
            c.T1 = 192u;
            c.T0 = 80u;
            // Walks the list through each entry's +0 link while A3 cycles from 0 to 5. Bytes
            // +24/+12 get 144, 160, …, 224 and bytes +36/+48 get 160, …, 240, so entry k's +48
            // equals entry k+1's +24 until the cycle restarts.
            c.V0 = c.A3 << 4;
         label_12:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V1 = c.V0 - 112u;
            c.V0 = c.V0 - 96u;
            // Bytes +4 to +6 are set to 80, and the word holding them is copied to +16, +28 and
            // +40.
            am.WriteU8(c.S1 + 6u, (byte)c.T0);
            am.WriteU8(c.S1 + 5u, (byte)c.T0);
            am.WriteU8(c.S1 + 4u, (byte)c.T0);
            c.A0 = am.ReadU32(c.S1 + 4u);
            c.A1 = am.ReadU32(c.S1 + 4u);
            c.A2 = am.ReadU32(c.S1 + 4u);
            c.A3 = c.A3 + 1u;
            // Each entry also gets 26 at +26, 404 at +14, 208 at +37/+13, 192 at +49/+25, 8 at
            // +50, and this entity's +36 at +38.
            am.WriteU16(c.S1 + 26u, (ushort)c.T4);
            am.WriteU16(c.S1 + 14u, (ushort)c.T3);
            am.WriteU8(c.S1 + 24u, (byte)c.V1);
            am.WriteU8(c.S1 + 12u, (byte)c.V1);
            am.WriteU8(c.S1 + 48u, (byte)c.V0);
            am.WriteU8(c.S1 + 36u, (byte)c.V0);
            am.WriteU8(c.S1 + 37u, (byte)c.T2);
            am.WriteU8(c.S1 + 13u, (byte)c.T2);
            am.WriteU8(c.S1 + 49u, (byte)c.T1);
            am.WriteU8(c.S1 + 25u, (byte)c.T1);
            am.WriteU32(c.S1 + 16u, c.A0);
            am.WriteU32(c.S1 + 28u, c.A1);
            am.WriteU32(c.S1 + 40u, c.A2);
            c.V1 = am.ReadU16(c.S4 + 36u);
            c.V0 = 8u;
            am.WriteU16(c.S1 + 50u, (ushort)c.V0);
            // A3 wraps from 6 back to 0 before the next entry.
            c.V0 = (uint)((int)c.A3 < 6 ? 1 : 0);
            am.WriteU16(c.S1 + 38u, (ushort)c.V1);
            c.S1 = am.ReadU32(c.S1 + 0u);
            if (c.V0 != 0u) goto label_13;
            c.A3 = 0u;
         label_13:
            if (c.S1 == 0u) goto label_11;
            c.V0 = c.A3 << 4;
            goto label_12;
         label_11:
            c.V0 = c.A3 << 4;
         label_4:
            c.S1 = am.ReadU32(c.S4 + 124u);
            c.V0 = am.ReadU16(c.S4 + 2u);
            am.WriteU16(c.S1 + 8u, (ushort)c.V0);
            c.V1 = am.ReadU16(c.S4 + 6u);
            c.V0 = am.ReadU16(c.S1 + 22u);
            c.A0 = am.ReadU16(c.S1 + 8u);
            c.V0 = c.V0 - 16u;
            am.WriteU16(c.S1 + 10u, (ushort)c.V1);
            am.WriteU16(c.S1 + 20u, (ushort)c.A0);
            am.WriteU16(c.S1 + 22u, (ushort)c.V0);
            c.V0 = am.ReadU16(c.S4 + 2u);
            am.WriteU16(c.S1 + 32u, (ushort)c.V0);
            c.V0 = am.ReadU16(c.S4 + 6u);
            c.V1 = am.ReadU16(c.S1 + 32u);
            am.WriteU16(c.S1 + 34u, (ushort)c.V0);
            c.V0 = am.ReadU16(c.S1 + 34u);
            am.WriteU16(c.S1 + 44u, (ushort)c.V1);
            c.V0 = c.V0 - 16u;
            am.WriteU16(c.S1 + 46u, (ushort)c.V0);
            c.S0 = am.ReadU32(c.S4 + 156u);
            am.WriteU32(c.S4 + 128u, c.S1);
            // The heading at +132 is random. When the target's x (at +160) exceeds the owner's, it
            // is (rand & 2047) - 1024, in the range -1024..1023. Otherwise it is (rand & 2047) +
            // 1024, in 1024..3071.
            c.S3 = (uint)(short)am.ReadU16(c.S0 + 2u);
            c.S0 = am.ReadU32(c.S4 + 160u);
            c.V0 = (uint)(short)am.ReadU16(c.S0 + 2u);
            c.S3 = c.V0 - c.S3;
            if ((int)c.S3 <= 0) goto label_15;
            c.RA = 2149173804u;
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 2047u;
            c.V0 = c.V0 - 1024u;
            goto label_16;
         label_15:
            c.RA = 2149173824u;
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 2047u;
            c.V0 = c.V0 + 1024u;
         label_16:
            am.WriteU16(c.S4 + 132u, (ushort)c.V0);
            // Every entry's bytes +4 to +6 are reset to 80 and copied to its three slots, and its
            // +50 is set to 8.
            if (c.S1 == 0u) goto label_17;
            c.A1 = 80u;
            c.A2 = 8u;
         label_18:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            am.WriteU8(c.S1 + 6u, (byte)c.A1);
            am.WriteU8(c.S1 + 5u, (byte)c.A1);
            am.WriteU8(c.S1 + 4u, (byte)c.A1);
            c.V0 = am.ReadU32(c.S1 + 4u);
            c.V1 = am.ReadU32(c.S1 + 4u);
            c.A0 = am.ReadU32(c.S1 + 4u);
            am.WriteU16(c.S1 + 50u, (ushort)c.A2);
            am.WriteU32(c.S1 + 16u, c.V0);
            am.WriteU32(c.S1 + 28u, c.V1);
            am.WriteU32(c.S1 + 40u, c.A0);
            c.S1 = am.ReadU32(c.S1 + 0u);
            if (c.S1 != 0u) goto label_18;
         label_17:
            c.V0 = am.ReadU16(c.S4 + 44u);
            // Clearing the countdown at +140 makes the first pass compute a fresh turn.
            am.WriteU16(c.S4 + 140u, (ushort)0u);
            c.V0 = c.V0 + 1u;
            am.WriteU16(c.S4 + 44u, (ushort)c.V0);
         label_7:
         label_19:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // Each pass lays the segment after the current entry (+128). dx and dy run from the
            // current entry's end point (+32/+34) to the target's position.
            c.S1 = am.ReadU32(c.S4 + 128u);
            c.S0 = am.ReadU32(c.S4 + 160u);
            c.S5 = am.ReadU16(c.S4 + 132u);
            c.S3 = (uint)(short)am.ReadU16(c.S0 + 2u);
            c.A1 = (uint)(short)am.ReadU16(c.S0 + 6u);
            c.V0 = (uint)(short)am.ReadU16(c.S1 + 32u);
            c.V1 = (uint)(short)am.ReadU16(c.S1 + 34u);
            c.S3 = c.S3 - c.V0;
            c.A1 = c.A1 - c.V1;
            // If |dx| and |dy| are both under 16, step 1 is written and the method returns with
            // the rest of the chain untouched. S2 becomes 1 (near) when both are under 32.
            if ((int)c.S3 < 0) goto label_20;
            c.V1 = c.S3;
            goto label_21;
         label_20:
            c.V1 = c.S3;
            c.V1 = 0u - c.V1;
         label_21:
            c.V0 = (uint)((int)c.V1 < 16 ? 1 : 0);
            c.S2 = 0u;
            if (c.V0 == 0u) goto label_22;
            if ((int)c.A1 < 0) goto label_23;
            c.V0 = c.A1;
            goto label_24;
         label_23:
            c.V0 = c.A1;
            c.V0 = 0u - c.V0;
         label_24:
            c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = 1u;
                goto label_25;
            }
            c.V0 = 1u;
         label_22:
            c.V0 = (uint)((int)c.V1 < 32 ? 1 : 0);
            if (c.V0 == 0u) goto label_26;
            if ((int)c.A1 < 0) goto label_27;
            c.V0 = c.A1;
            goto label_28;
         label_27:
            c.V0 = c.A1;
            c.V0 = 0u - c.V0;
         label_28:
            c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
            c.S2 = c.V0;
         label_26:
            c.V0 = (uint)(short)am.ReadU16(c.S4 + 140u);
            if (c.V0 != 0u)
            {
                c.V0 = 4u;
                goto label_29;
            }
            c.V0 = 4u;
            c.S0 = c.S2 & 255u;
            am.WriteU16(c.S4 + 140u, (ushort)c.V0);
            if (c.S0 == 0u) goto label_30;
            c.V0 = 2u;
            am.WriteU16(c.S4 + 140u, (ushort)c.V0);
         label_30:
            c.A0 = 0u - c.A1;
            c.A1 = c.S3;
            c.RA = 2149174084u;
            SoTN_main.ratan2(c, m);
            c.A0 = c.V0 - c.S5;
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 2049 ? 1 : 0);
            c.V1 = c.A0;
            if (c.V0 != 0u) goto label_31;
            c.V1 = c.A0 - 4096u;
         label_31:
            c.V0 = c.V1 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < -2048 ? 1 : 0);
            if (c.V0 == 0u) goto label_32;
            c.V1 = c.V1 + 4096u;
         label_32:
            c.V0 = c.V1 << 16;
            // Far from the target, the turn is a quarter of the difference; near it, the turn is
            // half. Both are rounded toward zero. For example, heading 1000 and angle 3500 give
            // 2500, which wraps to -1596, so the far turn is -399.
            if (c.S0 != 0u) goto label_33;
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 < 0) goto label_48;
            c.V1 = c.V0 >> 2;
            goto label_49;
         label_48:
            c.V1 = c.V0 >> 2;
            c.V0 = c.V0 + 3u;
            c.V1 = c.V0 >> 2;
            goto label_49;
         label_33:
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 >> 1;
         label_49:
            am.WriteU16(c.S4 + 134u, (ushort)c.V1);
         label_29:
            c.V0 = am.ReadU16(c.S4 + 134u);
            c.S0 = c.S5 + c.V0;
            c.V0 = c.S2 & 255u;
            c.S5 = c.S0;
            if (c.V0 != 0u) goto label_14;
            // Far from the target, the new heading also gets 96 minus 64·(r & 3) from the call at
            // 2149188716, which adds +96, +32, -32 or -96.
            c.RA = 2149174220u;
            Call(c, m, 2149188716u);
            c.V1 = c.S0 + 96u;
            c.V0 = c.V0 & 3u;
            c.V0 = c.V0 << 6;
            c.S5 = c.V1 - c.V0;
         label_14:
            c.S0 = c.S5 & 4095u;
            c.S2 = am.ReadU32(c.S1 + 0u);
            c.S5 = c.S0;
            if (c.S2 == 0u) goto label_6;
            // The next entry's words at +8 and +20 copy the current entry's +32 and +44, joining
            // each segment end to start.
            c.V0 = am.ReadU32(c.S1 + 32u);
            am.WriteU32(c.S2 + 8u, c.V0);
            c.V0 = am.ReadU32(c.S1 + 44u);
            c.A0 = c.S0;
            am.WriteU32(c.S2 + 20u, c.V0);
            am.WriteU16(c.S4 + 132u, (ushort)c.S5);
            am.WriteU32(c.S4 + 128u, c.S2);
            c.RA = 2149174292u;
            SoTN_main.rcos(c, m);
            // The end point is +32 = +8 + (12·cos h >> 12) and +34 = +10 - (12·sin h >> 12).
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.S3 = (uint)((int)c.V1 >> 12);
            c.A0 = c.S0;
            c.RA = 2149174316u;
            SoTN_main.rsin(c, m);
            // The side point uses h - 1024, a quarter of the 4096 wrap: +44 = +32 + (16·cos >> 12)
            // and +46 = +34 - (16·sin >> 12).
            c.S0 = c.S0 - 1024u;
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.V1 = am.ReadU16(c.S2 + 8u);
            c.A0 = c.S0;
            c.V1 = c.V1 + c.S3;
            am.WriteU16(c.S2 + 32u, (ushort)c.V1);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = am.ReadU16(c.S2 + 10u);
            c.V1 = (uint)((int)c.V1 >> 12);
            c.V0 = c.V0 - c.V1;
            am.WriteU16(c.S2 + 34u, (ushort)c.V0);
            c.RA = 2149174376u;
            SoTN_main.rcos(c, m);
            c.V0 = c.V0 << 4;
            c.S3 = (uint)((int)c.V0 >> 12);
            c.A0 = c.S0;
            c.RA = 2149174392u;
            SoTN_main.rsin(c, m);
            c.S0 = 2147942400u;
            c.S0 = c.S0 + 13272u;
            c.A0 = am.ReadU16(c.S2 + 32u);
            c.V0 = c.V0 << 4;
            c.A0 = c.A0 + c.S3;
            c.V1 = c.A0 << 16;
            c.S3 = (uint)((int)c.V1 >> 16);
            c.V1 = am.ReadU16(c.S2 + 34u);
            c.V0 = (uint)((int)c.V0 >> 12);
            am.WriteU16(c.S2 + 44u, (ushort)c.A0);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            am.WriteU16(c.S2 + 46u, (ushort)c.V1);
            // If the side point is within 12 in both axes of the position at 2147942400 +
            // 13274/13278, an entity is allocated and created from the current one with 30. It is
            // then placed at the side point.
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)am.ReadU16(c.V0 + 13274u);
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)am.ReadU16(c.V1 + 13278u);
            c.S3 = c.S3 - c.V0;
            if ((int)c.S3 < 0) goto label_52;
            c.V0 = c.S3;
            goto label_53;
         label_52:
            c.V0 = c.S3;
            c.V0 = 0u - c.V0;
         label_53:
            c.V0 = (uint)((int)c.V0 < 12 ? 1 : 0);
            c.A1 = c.A1 - c.V1;
            if (c.V0 == 0u) goto label_55;
            if ((int)c.A1 < 0) goto label_56;
            c.V0 = c.A1;
            goto label_57;
         label_56:
            c.V0 = c.A1;
            c.V0 = 0u - c.V0;
         label_57:
            c.V0 = (uint)((int)c.V0 < 12 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = 55u;
                goto label_59;
            }
            c.V0 = 55u;
            c.A1 = 2148007936u;
            c.A1 = c.A1 - 16168u;
            c.A0 = c.S0 + 30080u;
            c.RA = 2149174532u;
            RCEN_AllocEntity(c, m);
            c.S0 = c.V0;
            c.A0 = 30u;
            if (c.S0 == 0u) goto label_55;
            c.A1 = c.S0;
            c.RA = 2149174552u;
            RCEN_CreateEntityFromCurrentEntity(c, m);
            c.V0 = am.ReadU16(c.S2 + 44u);
            am.WriteU16(c.S0 + 2u, (ushort)c.V0);
            c.V0 = am.ReadU16(c.S2 + 46u);
            am.WriteU16(c.S0 + 6u, (ushort)c.V0);
         label_55:
            c.V0 = 55u;
         label_59:
            am.WriteU16(c.S2 + 50u, (ushort)c.V0);
            c.V0 = am.ReadU16(c.S4 + 140u);
            c.V0 = c.V0 - 1u;
            am.WriteU16(c.S4 + 140u, (ushort)c.V0);
            goto label_19;
         label_8:
            c.S1 = am.ReadU32(c.S4 + 124u);
            c.V0 = 8u;
            if (c.S1 == 0u) goto label_6;
         label_69:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            am.WriteU16(c.S1 + 50u, (ushort)c.V0);
            c.S1 = am.ReadU32(c.S1 + 0u);
            if (c.S1 != 0u) goto label_69;
         label_6:
            c.V0 = 1u;
         label_25:
            am.WriteU16(c.S4 + 44u, (ushort)c.V0);
         label_2:
            c.RA = am.ReadU32(c.SP + 40u);
            c.S5 = am.ReadU32(c.SP + 36u);
            c.S4 = am.ReadU32(c.SP + 32u);
            c.S3 = am.ReadU32(c.SP + 28u);
            c.S2 = am.ReadU32(c.SP + 24u);
            c.S1 = am.ReadU32(c.SP + 20u);
            c.S0 = am.ReadU32(c.SP + 16u);
            c.SP = c.SP + 48u;
        }
    }
}
