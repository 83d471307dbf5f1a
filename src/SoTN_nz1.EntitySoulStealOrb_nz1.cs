namespace Recompiled
{
    using ZalriVel.Runtime;
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Memory;
    using ZalriVel.Runtime.Dispatch;

    // Mechanically recompiled from ELF. Do not edit by hand.
    public static partial class SoTN_nz1
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntitySoulStealOrb_nz1(CpuContext c, IMemory m)
        {
            var ram = (PSMemory)m;
            c.SP = c.SP - 32u;
            ram.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            ram.WriteU32(c.SP + 24u, c.RA);
            ram.WriteU32(c.SP + 16u, c.S0);
            c.V1 = ram.ReadU16(c.S1 + 44u);
            if (c.V1 == 0u) goto L_80056F48;
            c.V0 = 1u;
            if (c.V1 == 1u) goto L_80056F40;
            c.V1 = 16u;
            goto L_80057018;
        L_80056F40:
            c.V1 = 16u;
            goto L_80057008;
        L_80056F48:
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = ram.ReadU32(c.V0 - 14408u); /* 8003C7B8 */
            c.A1 = 1u;
            c.RA = 2149280632u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.S0 == c.V0) goto L_80057208;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2868u;
            c.RA = 2149280668u;
            InitializeEntity_nz1(c, m);
            c.A0 = c.S1;
            c.A1 = 2147942400u;
            c.A1 = c.A1 + 13272u;
            c.V0 = c.S0 << 1;
            c.V0 = c.V0 + c.S0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S0;
            c.V0 = c.V0 << 2;
            c.V1 = 8u;
            c.At = 2148007936u;
            c.At = c.At + c.V0;
            ram.WriteU16(c.At + 28702u, (ushort)c.V1);
            c.V0 = ram.ReadU32(c.S1 + 52u);
            c.V1 = 8388608u;
            ram.WriteU32(c.S1 + 100u, c.S0);
            ram.WriteU16(c.S1 + 84u, (ushort)0);
            c.V0 = c.V0 | c.V1;
            ram.WriteU32(c.S1 + 52u, c.V0);
            c.RA = 2149280744u;
            GetAngleBetweenEntities_nz1(c, m);
            c.S0 = c.V0;
            c.V1 = (uint)(short)ram.ReadU16(c.S1 + 6u);
            c.A0 = 2147942400u;
            c.A0 = (uint)(short)ram.ReadU16(c.A0 + 13274u);
            c.A2 = (uint)((int)c.V1 < (int)113 ? 1 : 0);
            c.V1 = (uint)(short)ram.ReadU16(c.S1 + 2u);
            c.V1 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
            if (c.V1 != 0) goto L_800570F0;
            c.A1 = c.A2 ^ 1u;
            goto L_800570F8;
        L_800570F0:
            c.A1 = c.A2 ^ 1u;
            c.A1 = c.A2;
        L_800570F8:
            c.V0 = c.A1 & 65535u;
            if (c.V0 == 0) goto L_80057134;
            c.RA = 2149280808u;
            Dispatcher.Call(c, m, 2149238496u);
            c.V0 = c.V0 & 7u;
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = ram.ReadU16(c.At + 7464u);
            c.V0 = c.S0 - c.V0;
            goto L_8005715C;
        L_80057134:
            c.RA = 2149280844u;
            Dispatcher.Call(c, m, 2149238496u);
            c.V0 = c.V0 & 7u;
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = ram.ReadU16(c.At + 7464u);
            c.V0 = c.V0 + c.S0;
        L_8005715C:
            ram.WriteU16(c.S1 + 124u, (ushort)c.V0);
            c.V0 = 1024u;
            ram.WriteU16(c.S1 + 128u, (ushort)c.V0);
            ram.WriteU16(c.S1 + 126u, (ushort)0);
            ram.WriteU16(c.S1 + 60u, (ushort)0);
            goto L_80057018;
        L_80057008:
            c.V0 = ram.ReadU16(c.S1 + 130u);
            c.V0 = c.V0 + 1u;
            ram.WriteU16(c.S1 + 130u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if (c.V0 != c.V1) goto L_800570D8;
            c.V0 = 1u;
            ram.WriteU16(c.S1 + 60u, (ushort)c.V0);
        L_800570D8:
            c.V0 = ram.ReadU8(c.S1 + 72u);
            if (c.V0 == 0) goto L_80057218;
            c.V1 = 2147942400u;
            c.V1 = c.V1 + 12150u;
            c.V0 = ram.ReadU16(c.V1);
            if (c.V0 != 0) goto L_80057208;
            c.V0 = 1u;
            ram.WriteU16(c.V1, (ushort)c.V0);
            c.V0 = 8u;
            c.At = 2147942400u;
            ram.WriteU16(c.At + 12152u, (ushort)c.V0);
        L_80057208:
            c.A0 = c.S1;
            c.RA = 2149280996u;
            DestroyEntity_nz1(c, m);
            goto L_80057018;
        L_80057218:
            c.V0 = (uint)(short)ram.ReadU16(c.S1 + 26u);
            c.V0 = (uint)((int)c.V0 < (int)256 ? 1 : 0);
            if (c.V0 == 0) goto L_80057258;
            c.V0 = ram.ReadU16(c.S1 + 28u);
            c.V0 = c.V0 + 16u;
            ram.WriteU16(c.S1 + 28u, (ushort)c.V0);
            ram.WriteU16(c.S1 + 26u, (ushort)c.V0);
        L_80057258:
            c.V0 = ram.ReadU16(c.S1 + 126u);
            c.V0 = (uint)(c.V0 < 512 ? 1 : 0);
            if (c.V0 == 0) goto L_80057280;
            c.V0 = ram.ReadU16(c.S1 + 126u);
            c.V0 = c.V0 + 2u;
            ram.WriteU16(c.S1 + 126u, (ushort)c.V0);
        L_80057280:
            c.V0 = ram.ReadU16(c.S1 + 128u);
            c.V0 = (uint)(c.V0 < 2048 ? 1 : 0);
            if (c.V0 == 0) goto L_800572A8;
            c.V0 = ram.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 + 4u;
            ram.WriteU16(c.S1 + 128u, (ushort)c.V0);
        L_800572A8:
            c.A1 = 2147942400u;
            c.A1 = c.A1 + 13272u;
            c.A0 = c.S1;
            c.RA = 2149281132u;
            GetAngleBetweenEntities_nz1(c, m);
            c.A0 = ram.ReadU16(c.S1 + 126u);
            c.A1 = ram.ReadU16(c.S1 + 124u);
            c.A2 = c.V0 & 65535u;
            c.RA = 2149281148u;
            GetNormalizedAngle_nz1(c, m);
            c.A1 = ram.ReadU16(c.S1 + 128u);
            c.A0 = c.V0 & 65535u;
            ram.WriteU16(c.S1 + 124u, (ushort)c.V0);
            c.RA = 2149281164u;
            UnkEntityFunc0_nz1(c, m);
            c.A0 = c.S1;
            c.RA = 2149281172u;
            MoveEntity_nz1(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 7576u;
            c.V1 = ram.ReadU32(c.S1 + 100u);
            c.A1 = c.S1;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            c.RA = 2149281224u;
            AnimateEntity_nz1(c, m);
            c.V0 = 24u;
            ram.WriteU16(c.S0 + 26u, (ushort)c.V0);
            c.V0 = 404u;
            ram.WriteU16(c.S0 + 14u, (ushort)c.V0);
            c.V0 = ram.ReadU16(c.S1 + 86u);
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 7480u;
            c.V0 = c.V0 << 3;
            c.V0 = c.V0 - 8u;
            c.V0 = c.V0 & 65535u;
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            c.V1 = ram.ReadU16(c.S1 + 2u);
            c.A0 = ram.ReadU16(c.V0);
            c.V0 = c.V0 + 2u;
            c.V1 = c.V1 + c.A0;
            ram.WriteU16(c.S0 + 32u, (ushort)c.V1);
            ram.WriteU16(c.S0 + 8u, (ushort)c.V1);
            c.V1 = ram.ReadU16(c.S1 + 6u);
            c.A0 = ram.ReadU16(c.V0);
            c.V0 = c.V0 + 2u;
            c.V1 = c.V1 + c.A0;
            ram.WriteU16(c.S0 + 22u, (ushort)c.V1);
            ram.WriteU16(c.S0 + 10u, (ushort)c.V1);
            c.V1 = ram.ReadU16(c.S0 + 8u);
            c.A0 = ram.ReadU16(c.V0);
            c.V0 = c.V0 + 2u;
            c.V1 = c.V1 + c.A0;
            ram.WriteU16(c.S0 + 44u, (ushort)c.V1);
            ram.WriteU16(c.S0 + 20u, (ushort)c.V1);
            c.V1 = ram.ReadU16(c.S0 + 10u);
            c.A0 = ram.ReadU16(c.V0);
            c.V0 = c.V0 + 2u;
            c.V1 = c.V1 + c.A0;
            ram.WriteU16(c.S0 + 46u, (ushort)c.V1);
            ram.WriteU16(c.S0 + 34u, (ushort)c.V1);
            c.V1 = ram.ReadU8(c.V0);
            c.V0 = c.V0 + 2u;
            ram.WriteU8(c.S0 + 36u, (byte)c.V1);
            ram.WriteU8(c.S0 + 12u, (byte)c.V1);
            c.V1 = ram.ReadU8(c.V0);
            c.V0 = c.V0 + 2u;
            ram.WriteU8(c.S0 + 25u, (byte)c.V1);
            ram.WriteU8(c.S0 + 13u, (byte)c.V1);
            c.V1 = ram.ReadU8(c.V0);
            ram.WriteU8(c.S0 + 48u, (byte)c.V1);
            ram.WriteU8(c.S0 + 24u, (byte)c.V1);
            c.V0 = ram.ReadU8(c.V0 + 2u);
            ram.WriteU8(c.S0 + 49u, (byte)c.V0);
            ram.WriteU8(c.S0 + 37u, (byte)c.V0);
            c.V0 = ram.ReadU16(c.S1 + 36u);
            ram.WriteU16(c.S0 + 38u, (ushort)c.V0);
            ram.WriteU16(c.S0 + 50u, (ushort)0);
        L_80057018:
            c.RA = ram.ReadU32(c.SP + 24u);
            c.S1 = ram.ReadU32(c.SP + 20u);
            c.S0 = ram.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityEnemyBlood_nz1(CpuContext c, IMemory m)
        {
            var ram = (PSMemory)m;
            c.SP = c.SP - 40u;
            ram.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            ram.WriteU32(c.SP + 36u, c.RA);
            ram.WriteU32(c.SP + 32u, c.S4);
            ram.WriteU32(c.SP + 28u, c.S3);
            ram.WriteU32(c.SP + 24u, c.S2);
            ram.WriteU32(c.SP + 16u, c.S0);
            c.V1 = ram.ReadU16(c.S1 + 44u);
            if (c.V1 == 0u) goto L_800574FC;
            c.V0 = 1u;
            if (c.V1 != 1u) goto L_80057790;
            goto L_800577D8;
        L_800574FC:
            c.A0 = 17u;
            c.V0 = 2147745792u;
            c.V0 = ram.ReadU32(c.V0 - 14368u); /* 8003C7E0 */
            c.A1 = 12u;
            c.RA = 2149281560u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S2 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.S2 == c.V0) goto L_800577D0;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2868u;
            c.S3 = 768u;
            c.RA = 2149281596u;
            InitializeEntity_nz1(c, m);
            c.A0 = 2148007936u;
            c.A0 = c.A0 + 28702u;
            c.V0 = c.S2 << 1;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S2;
            ram.WriteU32(c.S1 + 100u, c.S2);
            c.S2 = 12u;
            c.V0 = c.V0 << 2;
            c.S0 = c.V0 + c.A0;
            c.S4 = ram.ReadU16(c.S1 + 48u);
            c.V0 = 1u;
            ram.WriteU16(c.S1 + 60u, (ushort)c.V0);
            c.V0 = 48u;
            ram.WriteU16(c.S1 + 124u, (ushort)c.V0);
            c.V0 = 8u;
            ram.WriteU8(c.S1 + 71u, (byte)c.V0);
            c.V0 = 192u;
            ram.WriteU16(c.S1 + 36u, (ushort)c.V0);
            c.V0 = ram.ReadU32(c.S1 + 52u);
            c.V1 = 8388608u;
            ram.WriteU16(c.S1 + 84u, (ushort)0);
            ram.WriteU8(c.S1 + 70u, (byte)0);
            c.V0 = c.V0 | c.V1;
            ram.WriteU32(c.S1 + 52u, c.V0);
        L_80057358:
            Interrupts.Poll(c, m); /* cooperative yield check */
            c.RA = 2149281704u;
            Dispatcher.Call(c, m, 2149238496u);
            c.V0 = c.V0 & 7u;
            c.V1 = ram.ReadU16(c.S1 + 2u);
            c.V0 = c.V0 - 5u;
            c.V1 = c.V1 + c.V0;
            ram.WriteU16(c.S0 - 42u, (ushort)c.V1);
            c.RA = 2149281728u;
            Dispatcher.Call(c, m, 2149238496u);
            c.V1 = 4u;
            c.V0 = c.V0 & 7u;
            c.A0 = ram.ReadU16(c.S1 + 6u);
            c.V0 = c.V0 - 5u;
            ram.WriteU32(c.S0 - 34u, 0u);
            ram.WriteU32(c.S0 - 30u, 0u);
            ram.WriteU8(c.S0 - 38u, (byte)c.V1);
            ram.WriteU8(c.S0 - 37u, (byte)c.V1);
            c.A0 = c.A0 + c.V0;
            ram.WriteU16(c.S0 - 40u, (ushort)c.A0);
            if (c.S4 == 0u) goto L_80057500;
            c.RA = 2149281780u;
            Dispatcher.Call(c, m, 2149238496u);
            c.A0 = c.S3 + 3264u;
            goto L_80057510;
        L_80057500:
            c.RA = 2149281796u;
            Dispatcher.Call(c, m, 2149238496u);
            c.A0 = 2880u;
            c.A0 = c.A0 - c.S3;
        L_80057510:
            c.V0 = c.V0 & 15u;
            c.V0 = c.V0 << 4;
            c.A1 = c.V0 + 384u;
            c.RA = 2149281820u;
            UnkEntityFunc0_nz1(c, m);
            c.V0 = ram.ReadU32(c.S1 + 8u);
            ram.WriteU32(c.S0 - 26u, c.V0);
            c.V0 = ram.ReadU32(c.S1 + 12u);
            c.A0 = ram.ReadU32(c.S0 - 26u);
            ram.WriteU32(c.S0 - 22u, c.V0);
            if ((int)c.A0 >= (int)0) goto L_80057558;
            c.A0 = c.A0 + 63u;
        L_80057558:
            c.V0 = 715784192u;
            c.V1 = ram.ReadU32(c.S0 - 22u);
            c.V0 = c.V0 | 43691u;
            { long p = (long)(int)c.V1 * (long)(int)c.V0; c.LO = (uint)p; c.HI = (uint)(p >> 32); }
            c.S3 = c.S3 - 64u;
            c.S2 = c.S2 - 1u;
            c.V0 = (uint)((int)c.A0 >> 6);
            c.V0 = 0u - c.V0;
            c.V1 = (uint)((int)c.V1 >> 31);
            ram.WriteU32(c.S0 - 10u, c.V0);
            c.V0 = c.HI;
            c.V0 = (uint)((int)c.V0 >> 3);
            c.V0 = c.V0 - c.V1;
            c.V0 = 0u - c.V0;
            c.V0 = c.V0 + 3072u;
            ram.WriteU32(c.S0 - 6u, c.V0);
            c.RA = 2149281924u;
            Dispatcher.Call(c, m, 2149238496u);
            c.V0 = c.V0 & 7u;
            c.V0 = c.V0 + 7u;
            ram.WriteU16(c.S0 - 16u, (ushort)c.V0);
            ram.WriteU16(c.S0 - 18u, (ushort)c.V0);
            c.V0 = 128u;
            ram.WriteU8(c.S0 - 46u, (byte)c.V0);
            c.V0 = 16u;
            ram.WriteU8(c.S0 - 44u, (byte)c.V0);
            ram.WriteU8(c.S0 - 45u, (byte)0);
            c.V1 = ram.ReadU16(c.S1 + 36u);
            c.V0 = 2u;
            ram.WriteU16(c.S0 - 0u, (ushort)c.V0);
            ram.WriteU16(c.S0 - 12u, (ushort)c.V1);
            if (c.S2 == 0u) goto L_800575F8;
            c.S0 = c.S0 + 52u;
            goto L_80057358;
        L_800575F8:
            if (c.S4 == 0u) goto L_80057624;
            c.V0 = 65536u;
            c.V0 = c.V0 | 16384u;
            ram.WriteU32(c.S1 + 8u, c.V0);
            c.V0 = 4294966784u;
            goto L_8005762C;
        L_80057624:
            c.V0 = 4294836224u;
            c.V0 = c.V0 | 49152u;
            ram.WriteU32(c.S1 + 8u, c.V0);
            c.V0 = 512u;
        L_8005762C:
            ram.WriteU32(c.S1 + 128u, c.V0);
            ram.WriteU32(c.S1 + 12u, 0u);
            goto L_80057790;
        L_800577D8:
            c.V0 = ram.ReadU16(c.S1 + 124u);
            c.V0 = c.V0 - 1u;
            ram.WriteU16(c.S1 + 124u, (ushort)c.V0);
            c.V0 = c.V0 & 65535u;
            if (c.V0 != 0u) goto L_800578B8;
        L_800577D0:
            c.A0 = c.S1;
            c.RA = 2149282076u;
            DestroyEntity_nz1(c, m);
            goto L_80057790;
        L_800578B8:
            c.V0 = ram.ReadU16(c.S1 + 60u);
            if (c.V0 == 0u) goto L_800579B0;
            c.V1 = 33554432u;
            c.V0 = 2147942400u; /* 80070000 */
            c.V0 = ram.ReadU32(c.V0 + 12076u);
            c.V0 = c.V0 & c.V1;
            c.A0 = c.S1;
            if (c.V0 == 0u) goto L_80057FB8;
            c.V0 = ram.ReadU32(c.S1 + 8u);
            c.V1 = ram.ReadU32(c.S1 + 128u);
            c.S0 = ram.ReadU16(c.S1 + 2u);
            c.V0 = c.V0 + c.V1;
            ram.WriteU32(c.S1 + 8u, c.V0);
            c.RA = 2149282148u;
            MoveEntity_nz1(c, m);
            c.V0 = ram.ReadU16(c.S1 + 2u);
            c.V1 = c.S0 - c.V0;
            c.V0 = c.V1 << 16;
            if ((int)c.V0 < (int)0) goto L_80057910;
            c.S0 = c.V1;
            goto L_80057918;
        L_80057910:
            c.S0 = c.V1;
            c.S0 = 0u - c.V1;
        L_80057918:
            c.V0 = ram.ReadU16(c.S1 + 124u);
            c.V0 = (uint)(c.V0 < 17 ? 1 : 0);
            if (c.V0 != 0) goto L_80057F40;
            c.V0 = ram.ReadU16(c.S1 + 126u);
            c.V0 = c.S0 + c.V0;
            ram.WriteU16(c.S1 + 126u, (ushort)c.V0);
            c.V0 = ram.ReadU16(c.S1 + 126u);
            c.V1 = ram.ReadU16(c.S1 + 126u);
            c.V0 = c.V0 >> 1;
            c.V1 = c.V1 >> 2;
            c.V1 = c.V1 + 8u;
            ram.WriteU8(c.S1 + 70u, (byte)c.V0);
            ram.WriteU8(c.S1 + 71u, (byte)c.V1);
            goto L_80057948;
        L_80057F40:
            ram.WriteU16(c.S1 + 60u, (ushort)0);
        L_80057948:
            c.V0 = ram.ReadU8(c.S1 + 72u);
            if (c.V0 == 0) goto L_800579B0;
            c.V1 = 2147942400u;
            c.V1 = c.V1 + 12150u;
            c.V0 = ram.ReadU16(c.V1);
            if (c.V0 != 0) goto L_80057F94;
            c.A0 = 60u;
            c.V0 = 1u;
            ram.WriteU16(c.V1, (ushort)c.V0);
            c.V1 = 2147745792u;
            c.V1 = ram.ReadU32(c.V1 - 14236u); /* 8003C864 */
            c.V0 = 8u;
            c.At = 2147942400u;
            ram.WriteU16(c.At + 12152u, (ushort)c.V0);
            c.A1 = 4u;
            c.RA = 2149282324u;
            Dispatcher.Call(c, m, c.V1);
            if (c.V0 == 0) goto L_80057F94;
            c.V0 = 2147942400u;
            c.V0 = ram.ReadU16(c.V0 + 12152u);
            c.V0 = c.V0 << 1;
            c.At = 2147942400u;
            ram.WriteU16(c.At + 12152u, (ushort)c.V0);
        L_80057F94:
            c.V1 = 2147942400u;
            c.V1 = c.V1 + 12080u;
            c.V0 = ram.ReadU32(c.V1);
            c.V0 = c.V0 + 1u;
            ram.WriteU32(c.V1, c.V0);
        L_80057FB8:
            ram.WriteU16(c.S1 + 60u, (ushort)0);
        L_800579B0:
            c.A0 = 2148007936u;
            c.A0 = c.A0 + 28684u;
            c.V1 = ram.ReadU32(c.S1 + 100u);
            c.S2 = 12u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.A2 = c.V0 + c.A0;
        L_800579F8:
            Interrupts.Poll(c, m); /* cooperative yield check */
            c.V0 = ram.ReadU16(c.A2 - 24u);
            c.V1 = ram.ReadU16(c.A2 - 22u);
            c.A0 = ram.ReadU32(c.A2 + 8u);
            c.A1 = ram.ReadU32(c.A2 + 12u);
            ram.WriteU16(c.A2 - 14u, (ushort)c.V0);
            c.V0 = ram.ReadU32(c.A2 - 8u);
            ram.WriteU16(c.A2 - 10u, (ushort)c.V1);
            c.V1 = ram.ReadU32(c.A2 - 4u);
            c.V0 = c.V0 + c.A0;
            ram.WriteU32(c.A2 - 8u, c.V0);
            c.V0 = ram.ReadU32(c.A2 - 16u);
            c.A0 = ram.ReadU32(c.A2 - 8u);
            c.V1 = c.V1 + c.A1;
            ram.WriteU32(c.A2 - 4u, c.V1);
            c.V1 = ram.ReadU32(c.A2 - 12u);
            c.A1 = ram.ReadU32(c.A2 - 4u);
            c.V0 = c.V0 + c.A0;
            ram.WriteU32(c.A2 - 16u, c.V0);
            c.A0 = ram.ReadU16(c.A2 - 14u);
            c.V0 = ram.ReadU16(c.A2 - 0u);
            c.V1 = c.V1 + c.A1;
            ram.WriteU32(c.A2 - 12u, c.V1);
            c.V1 = ram.ReadU16(c.A2 - 10u);
            c.V0 = c.V0 - 1u;
            ram.WriteU16(c.A2, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            ram.WriteU16(c.A2 - 24u, (ushort)c.A0);
            if (c.V0 != 0) goto L_80057C90;
            ram.WriteU16(c.A2 - 22u, (ushort)c.V1);
            c.V0 = ram.ReadU8(c.A2 - 20u);
            if (c.V0 == 0) goto L_80057C80;
            c.V0 = ram.ReadU8(c.A2 - 19u);
            c.V1 = ram.ReadU8(c.A2 - 20u);
            c.V0 = c.V0 - 1u;
            c.V1 = c.V1 + 255u;
            ram.WriteU8(c.A2 - 20u, (byte)c.V1);
            c.V1 = c.V1 & 1u;
            ram.WriteU8(c.A2 - 19u, (byte)c.V0);
            if (c.V1 != 0) goto L_800580F0;
            c.V0 = ram.ReadU16(c.A2 - 24u);
            c.V1 = ram.ReadU16(c.A2 - 22u);
            c.V0 = c.V0 + 1u;
            c.V1 = c.V1 + 1u;
            ram.WriteU16(c.A2 - 24u, (ushort)c.V0);
            ram.WriteU16(c.A2 - 22u, (ushort)c.V1);
        L_800580F0:
            c.V0 = ram.ReadU16(c.A2 + 2u);
            ram.WriteU16(c.A2 - 0u, (ushort)c.V0);
        L_80057C80:
            goto L_80057D10;
        L_80057C90:
            ram.WriteU16(c.A2 - 22u, (ushort)c.V1);
        L_80057D10:
            c.S2 = c.S2 - 1u;
            if (c.S2 == 0u) goto L_80057D30;
            c.A2 = c.A2 + 52u;
            goto L_800579F8;
        L_80057D30:
            c.A2 = c.A2 + 52u;
        L_80057790:
            c.RA = ram.ReadU32(c.SP + 36u);
            c.S4 = ram.ReadU32(c.SP + 32u);
            c.S3 = ram.ReadU32(c.SP + 28u);
            c.S2 = ram.ReadU32(c.SP + 24u);
            c.S1 = ram.ReadU32(c.SP + 20u);
            c.S0 = ram.ReadU32(c.SP + 16u);
            c.SP = c.SP + 40u;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityRoomForeground_nz1(CpuContext c, IMemory m)
        {
            var ram = (PSMemory)m;
            c.SP = c.SP - 32u;
            ram.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            ram.WriteU32(c.SP + 24u, c.RA);
            ram.WriteU32(c.SP + 20u, c.S1);
            c.V1 = ram.ReadU16(c.S0 + 48u);
            c.A0 = ram.ReadU16(c.S0 + 44u);
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 7612u;
            c.S1 = c.V0 + c.V1;
            if (c.A0 != 0) goto L_8005C350;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2940u;
            c.RA = 2149282744u;
            InitializeEntity_nz1(c, m);
            c.V0 = ram.ReadU16(c.S1 + 0u);
            ram.WriteU16(c.S0 + 84u, (ushort)c.V0);
            c.V0 = ram.ReadU16(c.S1 + 2u);
            ram.WriteU16(c.S0 + 36u, (ushort)c.V0);
            c.V0 = ram.ReadU16(c.S1 + 4u);
            ram.WriteU16(c.S0 + 90u, (ushort)c.V0);
            c.V0 = ram.ReadU16(c.S1 + 6u);
            ram.WriteU16(c.S0 + 22u, (ushort)c.V0);
            c.V0 = ram.ReadU8(c.S1 + 8u);
            ram.WriteU8(c.S0 + 25u, (byte)c.V0);
            c.V0 = ram.ReadU8(c.S1 + 10u);
            ram.WriteU8(c.S0 + 24u, (byte)c.V0);
            c.V0 = ram.ReadU32(c.S1 + 12u);
            if (c.V0 == 0u) goto L_8005C26C;
            ram.WriteU32(c.S0 + 52u, c.V0);
        L_8005C26C:
            c.V0 = ram.ReadU16(c.S0 + 48u);
            c.V0 = (uint)(c.V0 < 5u ? 1 : 0);
            if (c.V0 == 0) goto L_8005C2B0;
            c.V1 = 2048u;
            goto L_8005C2C0;
        L_8005C2B0:
            c.V1 = 2048u;
            c.V0 = ram.ReadU8(c.S0 + 25u);
            ram.WriteU16(c.S0 + 30u, (ushort)c.V1);
            c.V0 = c.V0 | 4u;
            ram.WriteU8(c.S0 + 25u, (byte)c.V0);
        L_8005C2C0:
        L_8005C350:
            c.A0 = ram.ReadU32(c.S1 + 16u);
            c.A1 = c.S0;
            c.RA = 2149282884u;
            AnimateEntity_nz1(c, m);
            c.RA = ram.ReadU32(c.SP + 24u);
            c.S1 = ram.ReadU32(c.SP + 20u);
            c.S0 = ram.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
    }
}
