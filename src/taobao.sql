create table yewu (
    spmc text,
    spfl text,
    yh text,
    sl integer,
    jj double,
    sj double,
    yhje double,
    xsrq datetime
);
