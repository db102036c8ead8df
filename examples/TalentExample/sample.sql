-- Sample data of the talent module: four employees, three jobs, their qualifications and KPI scores, and one nine-box matrix type (NB).
INSERT INTO PCMUSER VALUES ('U1', 'TOKEN1', 'EN'), ('U2', 'TOKEN2', 'ID');
INSERT INTO PCMMESSAGE VALUES ('TLNOQUAL', 'ID', 'Error', 'jabatan tidak memiliki kualifikasi');
INSERT INTO PCMEPGENPARAM VALUES ('TLERYEAR_KPI', '20000101', '99991231', '3'), ('TLERYEAR_SALCOM', '20000101', '99991231', '2'),
    ('PTLERWTSALCOM', '20000101', '99991231', '1000,1100');

INSERT INTO PHROM0001 VALUES ('J10', 'J', '20000101', '99991231', 'Manager'), ('J20', 'J', '20000101', '99991231', 'Analyst'),
    ('J30', 'J', '20000101', '99991231', 'Intern'), ('P1', 'P', '20000101', '99991231', 'Finance Manager'),
    ('P2', 'P', '20000101', '99991231', 'Finance Analyst'), ('P3', 'P', '20000101', '99991231', 'HR Analyst'),
    ('P4', 'P', '20000101', '99991231', 'Office Assistant'), ('O1', 'O', '20000101', '99991231', 'Finance'),
    ('O2', 'O', '20000101', '99991231', 'Human Resources'), ('O3', 'O', '20000101', '99991231', 'General Affairs'),
    ('Q1', 'Q', '20000101', '99991231', 'Leadership'), ('Q2', 'Q', '20000101', '99991231', 'Communication'),
    ('Q3', 'Q', '20000101', '99991231', 'Financial Reporting');
INSERT INTO PHROM0008 VALUES ('J10', 'J', '20000101', '99991231', '0003', 'Q1', '4', 60), ('J10', 'J', '20000101', '99991231', '0003', 'Q2', '3', 40),
    ('J20', 'J', '20000101', '99991231', '0003', 'Q1', '2', 50), ('J20', 'J', '20000101', '99991231', '0003', 'Q2', '2', 50),
    ('J10', 'J', '20000101', '99991231', '0004', 'Q3', '3', 0), ('J10', 'J', '20000101', '99991231', '0005', 'Q4', '2', 0);
INSERT INTO PHROM0027 VALUES ('Q1', '20000101', '99991231', '1', 20, 'Basic'), ('Q1', '20000101', '99991231', '2', 40, 'Developing'),
    ('Q1', '20000101', '99991231', '3', 60, 'Proficient'), ('Q1', '20000101', '99991231', '4', 80, 'Advanced'),
    ('Q1', '20000101', '99991231', '5', 100, 'Expert'), ('Q2', '20000101', '99991231', '1', 20, 'Basic'),
    ('Q2', '20000101', '99991231', '2', 40, 'Developing'), ('Q2', '20000101', '99991231', '3', 60, 'Proficient'),
    ('Q2', '20000101', '99991231', '4', 80, 'Advanced'), ('Q2', '20000101', '99991231', '5', 100, 'Expert');
INSERT INTO PHROM0018 VALUES ('J10', 'J', '20000101', '99991231', 'L3', 'FIN', 'ACC'), ('J20', 'J', '20000101', '99991231', 'L2', 'FIN', 'ACC'),
    ('J30', 'J', '20000101', '99991231', 'L1', 'GEN', 'ADM');
INSERT INTO PHROM0014 VALUES ('J10', 'J', '20000101', '99991231', 'T1', 'AR1', 'C1', 15000000, 20000000, 25000000),
    ('J20', 'J', '20000101', '99991231', 'T1', 'AR1', 'C1', 8000000, 10000000, 12000000),
    ('P4', 'P', '20000101', '99991231', 'T1', 'AR1', 'C1', 4000000, 5000000, 6000000);
INSERT INTO PHROM0046 VALUES ('J20', '20000101', '99991231', 'Prepares the monthly financial reports'),
    ('J10', '20000101', '99991231', 'Leads the finance team and approves the budget');

INSERT INTO PHRPA0001 VALUES ('E1', '20000101', '99991231', 'Alice'), ('E2', '20000101', '99991231', 'Bob'),
    ('E3', '20000101', '99991231', 'Carol'), ('E4', '20000101', '99991231', 'Dave');
INSERT INTO PHRPA0002 VALUES ('E1', '20000101', '99991231', 'C01', 'A1', 'OF1', '1', '1', '1', 'PG1', 'O1', 'J10', 'P1'),
    ('E2', '20000101', '99991231', 'C01', 'A1', 'OF1', '1', '1', '1', 'PG1', 'O1', 'J20', 'P2'),
    ('E3', '20000101', '99991231', 'C01', 'A1', 'OF1', '1', '1', '1', 'PG1', 'O2', 'J20', 'P3'),
    ('E4', '20000101', '99991231', 'C01', 'A1', 'OF1', '1', '1', '1', 'PG1', 'O3', '', 'P4');
INSERT INTO PHRPA0003 VALUES ('E1', '20000101', '99991231', 'T1', 'AR1', 'C1', 'G5'), ('E2', '20000101', '99991231', 'T1', 'AR1', 'C1', 'G3'),
    ('E3', '20000101', '99991231', 'T1', 'AR1', 'C2', 'G3'), ('E4', '20000101', '99991231', 'T1', 'AR1', 'C1', 'G2');
INSERT INTO PHRPA0045 VALUES ('E1', '20000101', '99991231', 'Q1', '5'), ('E1', '20000101', '99991231', 'Q2', '2'),
    ('E1', '20000101', '99991231', 'Q3', '4'), ('E2', '20000101', '99991231', 'Q1', '3'),
    ('E3', '20000101', '99991231', 'Q1', '2'), ('E3', '20000101', '99991231', 'Q2', '2');

-- KPI scores by perspective: 1 and 2 are the axes of the matrix NB.
INSERT INTO PHRTL0001 VALUES ('E1', '20000101', '99991231', '1', 85), ('E1', '20000101', '99991231', '2', 90), ('E1', '20000101', '99991231', '3', 60),
    ('E2', '20000101', '99991231', '1', 65), ('E2', '20000101', '99991231', '2', 70), ('E2', '20000101', '99991231', '3', 50),
    ('E3', '20000101', '99991231', '1', 70), ('E3', '20000101', '99991231', '2', 75), ('E3', '20000101', '99991231', '3', 80),
    ('E4', '20000101', '99991231', '1', 40), ('E4', '20000101', '99991231', '2', 85), ('E4', '20000101', '99991231', '3', 55);
INSERT INTO PHRTLSUMCATEGORY VALUES ('Low', 0, 60), ('Medium', 60, 90), ('High', 90, 1000);
INSERT INTO PHRTLIDXANALYS VALUES ('1', 'C', 0, 69.99, 'Train'), ('1', 'A', 70, 1000, 'Certify'), ('2', 'C', 0, 69.99, 'Coach'),
    ('2', 'A', 70, 1000, 'Promote'), ('3', 'C', 0, 69.99, 'Review pay'), ('3', 'A', 70, 1000, 'Keep pay'),
    ('4', 'C', 0, 69.99, 'Reassign'), ('4', 'A', 70, 1000, 'Extend role');

INSERT INTO PHRTLMATRIXANALYSTYP VALUES ('NB', '20000101', '99991231', '1', '2');
INSERT INTO PHRTLMATRIXANALYS VALUES
    ('NB', '20000101', '99991231', 1, 1, 'B1', 'Low Performer', 'Low KPI on both axes', 'F4CCCC', 0, 59.99, 0, 59.99, 'Exit'),
    ('NB', '20000101', '99991231', 1, 2, 'B2', 'Effective', 'Average X, low Y', 'FCE5CD', 60, 79.99, 0, 59.99, 'Coach'),
    ('NB', '20000101', '99991231', 1, 3, 'B3', 'Trusted Professional', 'High X, low Y', 'FFF2CC', 80, 100, 0, 59.99, 'Keep'),
    ('NB', '20000101', '99991231', 2, 1, 'B4', 'Inconsistent', 'Low X, average Y', 'FCE5CD', 0, 59.99, 60, 79.99, 'Coach'),
    ('NB', '20000101', '99991231', 2, 2, 'B5', 'Core Player', 'Average on both axes', 'FFF2CC', 60, 79.99, 60, 79.99, 'Develop'),
    ('NB', '20000101', '99991231', 2, 3, 'B6', 'High Performer', 'High X, average Y', 'D9EAD3', 80, 100, 60, 79.99, 'Stretch'),
    ('NB', '20000101', '99991231', 3, 1, 'B7', 'Rough Diamond', 'Low X, high Y', 'FFF2CC', 0, 59.99, 80, 100, 'Mentor'),
    ('NB', '20000101', '99991231', 3, 2, 'B8', 'Future Star', 'Average X, high Y', 'D9EAD3', 60, 79.99, 80, 100, 'Stretch'),
    ('NB', '20000101', '99991231', 3, 3, 'B9', 'Star', 'High on both axes', 'B6D7A8', 80, 100, 80, 100, 'Promote');
